/*
 * Routes each UI click, identified by the clicked element's name string, to the game action that
 * name stands for. Start runs on a scene object and caches the SoundTextureChanger on the
 * AudioEffect object in a static field. After that, any caller can pass a name to the static
 * CheckGUIClick. A name goes through an early switch whose purchase and feedback cases end the
 * call, then a check that reads a level number from names containing Level, then a large switch.
 * That switch drives the scene singletons for menus, flight and level selection, gameplay, store,
 * rating, sharing and sign-in. A name that matches no case and lacks Level is only logged.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class ClickEventManager : MonoBehaviour
{
    /// <summary>
    /// Caches the sound changer so the static handler can reach it. The sound case reads _sounds,
    /// so some instance's Start must have run before that button is clicked.
    /// </summary>
    void Start()
    {
        _sounds = GameObject.Find("AudioEffect").GetComponent<SoundTextureChanger>();
    }

    /// <summary>
    /// Static, so it is shared by all instances; the last Start to run sets it.
    /// </summary>
    static SoundTextureChanger _sounds;

    /// <summary>
    /// Comparisons are exact and case-sensitive, so "RETRY" and "retry" are separate cases with
    /// different effects.
    /// </summary>
    public static void
    CheckGUIClick(
        string clickedGUI
        )
    {
        Debug.Log(clickedGUI);
        // A null name returns after the first log, before any string method is called on it.
        if (clickedGUI == null)
        {
            return;
        }
        Debug.Log(clickedGUI);

        // Sends feedback with a fixed subject and an empty body, then returns, so the name reaches
        // neither the level check nor the second switch.
        if (clickedGUI == "FeedBack")
        {
            GameConfigs2015.mee.sendGmailFeebBack("Feedback Flight Pilot Simulator 2016", string.Empty);
            return;
        }

        // Cases in this switch that return end the call. CloseSidePopUp only breaks, so its name
        // goes on to the level check and the second switch.
        switch (clickedGUI)
        {
            
            // Purchases pass a product id taken from a fixed index of allSkus: all levels uses
            // index 2 and all flights uses index 1.
            case "BuyAllLvls":
                GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[2]);//BuyAllLevel Packagename is get from InAppPurchaseManager Class Arrylist Allskus
                return;

            case "BuyAllFlights":
                GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[1]);
                return;

            case "CloseSidePopUp"://close side moving pop up
                // Each singleton is null-checked, so the close works on whichever selection screen
                // exists. For each one, the popup and its background are reversed and the matching
                // showing flag is cleared.
                if (LevelSelctions._instance != null)
                {
                    LevelSelctions._instance._sidePopupUnlockAllLevels.Reverse();
                    LevelSelctions._instance._bgforSidePopUp.Reverse();
                    StaticVariables.sidePopUpunlockLevelsShowing = false;
                }
                if (FlightSelection._instance != null)
                {
                    FlightSelection._instance._fromSideMovingPopUp.Reverse();
                    FlightSelection._instance._bgforSidePopUp.Reverse();
                    StaticVariables.sidePopUpunlockFlightsShowing = false;
                }
                break;
        }
        #region LevelSelectionRegion

        // This check runs between the two switches for every non-null name the first switch did not
        // end, so a name containing "Level" is still matched against the second switch afterwards.
        if (clickedGUI.Contains("Level"))
        {
            // Takes two characters starting at index 5, so Level07 gives "07" and selects level 7.
            // The name needs at least seven characters with digits at indices 5 and 6; otherwise
            // Substring or int.Parse throws.
            string strLevNumber = clickedGUI.Substring(5, 2);
            LevelSelctions._instance.OnLevelSelect(int.Parse(strLevNumber));
        }
        #endregion

        switch (clickedGUI)
        {
            #region Retry Buton

            // Flags that a retry was used, then sets timeScale to 1 before reloading the current
            // scene. timeScale is global and carries over the load, so a paused value would
            // otherwise stay in effect in the reloaded scene.
            case "RETRY":
                StaticVariables.retryused = true;
                Time.timeScale = 1;
                Application.LoadLevel(Application.loadedLevelName);
                break;
            #endregion

            #region Play Area Buttons

            case "brake":
                UIManager._uiManager.ChangeBrakeTexture();
                break;

            case "landing gear":
                UIManager._uiManager.ChangeLandingGearTexture();
                break;

            case "pause":
                GameManager._manager.OnLevelPause();
                break;

            case "setting":

                // Records the settings page as current in GUIClickEvent before MenuManager opens
                // settings.
                GUIClickEvent._events._currentPage = pageState.settingsPage;
                MenuManager._instance.OnSettingsClick();
                break;

            case "MenuBack":
                MenuManager._instance.BackButtonClick();
                break;

            case "sound":
                _sounds.ChangeTexture();
                break;

                #endregion

            #region Menu Page Buttons

            case "packages":
                MenuManager._instance.OnPacksClick();
                break;

            // Loading.levelname is static, so the target scene name survives the switch to the
            // Loading scene loaded next.
            case "menu start":
                Loading.levelname = "FlightSelection";
                Application.LoadLevel("Loading");
                break;

            #endregion

            #region fLIGHTSelection Page Buttons
            // Board1 to Board10 map one to one onto flight numbers 1 to 10.
            case "Board1":
                FlightSelection._instance.SetFlight(1);
                break;

            case "Board2":
                FlightSelection._instance.SetFlight(2);
                break;

            case "Board3":
                FlightSelection._instance.SetFlight(3);
                break;

            case "Board4":
                FlightSelection._instance.SetFlight(4);
                break;

            case "Board5":
                FlightSelection._instance.SetFlight(5);
                break;

            case "Board6":
                FlightSelection._instance.SetFlight(6);
                break;
            case "Board7":
                FlightSelection._instance.SetFlight(7);
                break;

            case "Board8":
                FlightSelection._instance.SetFlight(8);
                break;

            case "Board9":
                FlightSelection._instance.SetFlight(9);
                break;
            case "Board10":
                FlightSelection._instance.SetFlight(10);
                break;

            case "FlightSelectionBack":
                FlightSelection._instance.OnBackClick();
                break;


            // Saves the current flight choice under LastSelectedFlight before leaving for level
            // selection by way of the Loading scene.
            case "Play":
                PlayerPrefs.SetInt("LastSelectedFlight", StaticVariables.selectedFlight);
                Loading.levelname = "LevelSelction";
                Application.LoadLevel("Loading");//loading
                break;

            #endregion

            #region LevelSelection PageButtons

            case "nextLev":
                LevelSelctions._instance.OnNextLevels();
                break;

            case "prevLev":
                LevelSelctions._instance.OnPrevLevels();
                break;
            case "menustoreButton":
                GUIClickEvent._events._currentPage = pageState.menuStorePage;
                MenuManager._instance.OnStoreClick();
                break;

            // The level selection store, back, info close and accept cases call AfterClick on
            // GUIClickEvent before the page action; the store case sets the page state first.
            case "LevStoreButton":
                GUIClickEvent._events._currentPage = pageState.levelSelectionStorePage;
                GUIClickEvent._events.AfterClick();
                LevelSelctions._instance.OnStoreClick();
                break;

            case "LevSelBack":
                GUIClickEvent._events.AfterClick();
                LevelSelctions._instance.OnBackClicked();
                break;

            case "InfoClose":
                GUIClickEvent._events.AfterClick();
                LevelSelctions._instance.OnLevelInfoClose();
                break;

            case "Accept":
                GUIClickEvent._events.AfterClick();
                LevelSelctions._instance.SetLevelValues();
                break;

            #endregion

            #region Play Area Page Buttons
            case "storeBackPlayArea":
                GameManager._manager.OnStoreBack();
                break;

            case "PauseClose":
                GameManager._manager.OnLevelFailClose();
                break;

            case "PlayAreaStoreButton":
                GUIClickEvent._events._currentPage = pageState.gamePageStorePage;
                GameManager._manager.OnStoreClick();
                break;

            // Reloads the scene like RETRY but leaves retryused unchanged.
            case "retry":
                Time.timeScale = 1;
                Application.LoadLevel(Application.loadedLevelName);
                break;

            case "home":
                Loading.levelname = "FlightSelection";
                Application.LoadLevel("Loading");
                break;
            #endregion


            #region FLIGHT SELECTION  StoreWindow
            case "buyFlight":
                FlightSelection._instance.OnPurchaseFlight();
                break;
            case "FlightSelstoreButton":
                GUIClickEvent._events._currentPage = pageState.flightSelctionStorePage;
                FlightSelection._instance.StoreClick();
                break;
            #endregion

            #region Serial fire rescue special case
            // These reach into the objects GameManager holds in _level3 and _level5.
            case "drop":
                GameManager._manager._level3.ReachedTrigger();
                break;

            case "fireDrop":
                GameManager._manager._level5.FireDropClicked();
                break;
            case "rescueDrop":
                GameManager._manager._level5.RescueDropClicked();
                break;

            #endregion

            #region LevelPassWindow

            // Goes back to flight selection through the Loading scene, the same way as home and
            // menu start.
            case "next":
                Loading.levelname = "FlightSelection";
                Application.LoadLevel("Loading");
                break;
            #endregion

            #region StorePage

            case "promo":
                MenuManager._instance.OnPromoCodeSuccess();
                break;
            // getit0 to getit3 buy the products at allSkus indices 4 to 7, in order.
            case "getit0":
                GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[4]);
                break;
            case "getit1":
                GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[5]);
                break;
            case "getit2":
                GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[6]);
                break;
            case "getit3":
                GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[7]);
                break;


            #endregion
            #region Buy Packages In InAnnPage
            case "BuyAllLvls":
                GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[2]);//BuyAllLevel Packagename is get from InAppPurchaseManager Class Arrylist Allskus
                break;

            case "BuyAllFlights":
                GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[1]);
                break;
            #endregion

            #region Tuto panel buttons
            case "TutoOk":
                GameManager._manager._tutoManager.NextTuto();
                break;

            // Hides the panel shown at level start and sets timeScale back to 1.
            case "InfoOk":
                GameManager._manager.levelInfoOnStart.SetActive(false);
                Time.timeScale = 1;

                break;
            #endregion

            #region RatePopUp
            // Stores RatePopUpShown as the string "true" in PlayerPrefs, opens the rating page and
            // hides the popup. Later only sets the in-memory cannotShowRatepopup flag, which is
            // not saved.
            case "Rate"://Clicked on Rate Button On LevelFail Window
                PlayerPrefs.SetString("RatePopUpShown", "true");
                AdsManager.mee.rateMeURL();
                UIManager._uiManager.ratePopUp.gameObject.SetActive(false);
                break;

            case "Later"://Clicked on Later Button On LevelFail Window
                StaticVariables.cannotShowRatepopup = true;
                UIManager._uiManager.ratePopUp.gameObject.SetActive(false);

                break;

            case "CancelRate"://Clicked on Cross Button On LevelFail Window
                UIManager._uiManager.ratePopUp.gameObject.SetActive(false);
                break;
            #endregion

            #region MoreGames PopUp
            case "more games":
                GameConfigs2015.moreGames();
                break;
            #endregion

            #region LB and Ach

            case "achiement":
                AdsManager.mee.ShowAchievements();

                break;

            case "LB":
                AdsManager.mee.ShowLeaderBoard();
                break;

            // Toggles Play Games sign-in: it authenticates when not signed in and signs out
            // otherwise.
            case "sign in":
                print("Sign in Button pressed");
                if (!Prime31.PlayGameServices.isSignedIn())
                {
                    print("Sign in Button Authenticate");
                    Prime31.PlayGameServices.authenticate();
                }
                else
                {
                    print("Sign in Button SignOut");
                    Prime31.PlayGameServices.signOut();

                }
                break;
            #endregion
            // The buy buttons do not map in order: buy0 uses index 0, buy1 index 2, buy2 index 3
            // and buy3 index 1.
            case "buy0":
                GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[0]);
                break;
            case "buy1":
                GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[2]);
                break;
            case "buy2":
                GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[3]);
                break;
            case "buy3":
                GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[1]);
                break;

                #region shareButton For FB
            case "ShareMenu":
                gameConfigs.mee.ShareNativePopup(gameConfigs.mee.shareIconLink, gameConfigs.mee.gameName, gameConfigs.mee.description);
                break;
            // Restores timeScale before starting the share through the Facebook login button with
            // the shareOnly action.
            case "ShareNow":
                Time.timeScale = 1;
                FBLoginButton.Obj.extClick("shareOnly");
                break;

            case "FBLIKE":
                Application.OpenURL("https://www.facebook.com/examplestudio/");
                break;

            case "CancelShare":
                UIManager._uiManager.sharePopUp.gameObject.SetActive(false);
                break;
            #endregion

            #region EXIT YES OR NO
            // Both checks run independently. With a GameManager, timeScale is restored, the exit
            // popup closes and the level is failed. With a MenuManager, the application quits.
            case "ExitYes":
                if (GameManager._manager != null)
                {
                    Time.timeScale = 1;

                    UIManager._uiManager.exitPopUp.gameObject.SetActive(false);
                    GameManager._manager.OnLevelFail();
                }
                if (MenuManager._instance != null)
                {
                    Application.Quit();
                }
                break;

            // Hides whichever exit popups exist and resets timeScale even if neither manager is
            // present.
            case "ExitCancel":
                if (UIManager._uiManager != null)
                {
                    UIManager._uiManager.exitPopUp.SetActive(false);
                }

                if (MenuManager._instance != null)
                {
                    MenuManager._instance.exitPopup.SetActive(false);
                }
                Time.timeScale = 1;
                break;

            #endregion
            #region RatePopUp practice
            case "Btn_Rate":
                PlayerPrefs.SetString("RatePopUpShown", "true");
                AdsManager.mee.rateMeURL();
                // Reverses every animation of the menu rate popup to close it once the rating page
                // has been opened.
                MenuManager._instance.Menu_RatePopUp.ReverseAll();
                break;

            case "Btn_RateClose":
                MenuManager._instance.Menu_RatePopUp.ReverseAll();
                break;
            #endregion

            case "CloseSidePopUp"://close side moving pop up
                if (LevelSelctions._instance != null)
                {
                    LevelSelctions._instance._sidePopupUnlockAllLevels.Reverse();
                    LevelSelctions._instance._bgforSidePopUp.Reverse();
                    StaticVariables.sidePopUpunlockLevelsShowing = false;


                }
                if (FlightSelection._instance != null)
                {
                    FlightSelection._instance._fromSideMovingPopUp.Reverse();
                    FlightSelection._instance._bgforSidePopUp.Reverse();
                    StaticVariables.sidePopUpunlockFlightsShowing = false;
                }

                break;
            case "Menu":
                Loading.levelname = "Menu";
                Application.LoadLevel("Loading");
                break;
            #region DailyBonus
            case "ClaimDialyBonus":
                // The day count is 1-based against dialyBonusVal: day 1 reads index 0 and day 3
                // reads index 2. UnlockSetter sets the count on the first menu of a day.
                int day = PlayerPrefs.GetInt(StaticVariables._dailyBonusDaysCount);
                // Adds that day's bonus to the running total and saves it under TotalScore. A
                // stored day of 0, which is GetInt's default for a missing key, or one above the
                // array length indexes outside dialyBonusVal and throws.
                StaticVariables.totalScore = StaticVariables.totalScore + StaticVariables.dialyBonusVal[day - 1];
                PlayerPrefs.SetInt("TotalScore", StaticVariables.totalScore);
                // Marks the bonus claimed both in memory and in PlayerPrefs, then disables both
                // buttons so it cannot be claimed again from this menu.
                StaticVariables.isDailyBonusAvaliable = false;
                PlayerPrefs.SetInt(StaticVariables._dailyBonusClaimed, 1);
                MenuManager._instance.claimButton.enabled = false;
                MenuManager._instance.dialyBonusBtn.enabled = false;
                break;
            case "DialyBonus":
                // Opening and closing the daily bonus page play its animations forward and in
                // reverse.
                MenuManager._instance._dailyBonusPage.CallAllAnims();
                break;
            case "CloseDialyBonus":
                MenuManager._instance._dailyBonusPage.ReverseAll();
                break;
            #endregion
            #region Feedback


            case "FeedBack":
                Debug.Log("Clicked FeedBack");
                BtnAct_AdsRelated.myScript.Call_Feedback();
                break;
            #endregion

            #region Video
            // Requests the reward video with argument 0 through the ads helper.
            case "Btn_Video":
                Debug.Log("Clicked Btn_Video");
                BtnAct_AdsRelated.myScript.Call_RewardVideo(0);
                break;
            #endregion
        }
    }
}
