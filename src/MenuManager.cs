/*
 * Runs the main menu scene. It moves between the main, settings, packs and store pages, keeps the
 * price and score labels filled, and may show the rate prompt. The static _pageState holds the
 * current page and each click handler checks it first. Settings and packs open only from main, the
 * store also opens from settings or packs, and BackButtonClick returns to main. Prices go from
 * PlayerPrefs, keyed by in-app SKU, into StaticVariables.buyCosts, and SetPacksValue copies them
 * to labels. Leaving main pushes the flight model with iTween, and FlightComplete puts it back at
 * the position OnEnable saved.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Static, so it is false for the rest of the process after the first Start; the rate prompt is
    /// therefore considered only on the first menu visit of a run.
    /// </summary>
    public static bool Is_GameOpen = true;

    public GUITexture siginImage;
    /// <summary>
    /// Set in OnEnable only when empty and cleared in OnDisable.
    /// </summary>
    public static MenuManager _instance;
    public ButtonAnims _settingsPage;
    public ButtonAnims _menuPage;
    public ButtonAnims _packs;
    public ButtonAnims _storePage;
    public ButtonAnims _dailyBonusPage;
    /// <summary>
    /// Page state shared by every click handler; Start sets it to main.
    /// </summary>
    public static States _pageState;
    public MoveUIBase topDown;
    public MoveUIBase flight;
    /// <summary>
    /// Taken in OnEnable before any tween moves the flight, and restored by FlightComplete after
    /// each page-change push.
    /// </summary>
    private Vector3 flightStartpos;
    public GUIText scoreVal;
    public GUIText starsVal;
    public GUIText buy0Text;
    public GUIText buy1Text;
    public GUIText buy2Text;
    public GUIText buy3Text;
    public GUIText packs0Text;
    public GUIText packs1Text;
    public GUIText packs2Text;
    public GUIText packs3Text;
    public GameObject _soundManager;
    public Texture Google_SignIn;
    public Texture Google_SignOut;
    public GUITexture noadsBtn;
    public GUITexture unlockAllLevelsBtn;
    public GUITexture unlovkallLevelsandFlightsBtn;
    public GUITexture unlockedFlightsBtn;
    public GUITexture claimButton;
    public GUITexture dialyBonusBtn;
    public GUIText noadsCost;
    public GUIText unlockAlllevlsCost;
    public GUIText unlockAllLevAndfligCost;
    public GUIText unlockAllFlightsCost;
    public GameObject exitPopup;
    public StoreBuySetters settingPrice;
    public ButtonAnims Menu_RatePopUp;
    void OnEnable()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        flightStartpos = flight.transform.position;
        // Creates the sound manager from the prefab only when none exists yet; Start plays the
        // menu sound through SoundsManager._soundManager.
        if (SoundsManager._soundManager == null)
        {
            UnityEngine.Object.Instantiate(_soundManager);
        }
        // OnDisable removes these same three handlers, so each enable and disable pair leaves the
        // event lists balanced.
        Prime31.GPGManager.authenticationSucceededEvent += HandleauthenticationSucceededEvent;
        Prime31.GPGManager.authenticationFailedEvent += HandleauthenticationFailedEvent;
        Prime31.GPGManager.userSignedOutEvent += CheckGoogleSignin;
    }

    void OnDisable()
    {
        if (_instance != null)
        {
            _instance = null;
        }
        Prime31.GPGManager.authenticationSucceededEvent -= HandleauthenticationSucceededEvent;
        Prime31.GPGManager.authenticationFailedEvent -= HandleauthenticationFailedEvent;
        Prime31.GPGManager.userSignedOutEvent -= CheckGoogleSignin;
    }

    void Start()
    {
        // The rate check runs only while the saved RatePopUpShown flag reads "false"; missing rate
        // keys are seeded next so the reads below have values.
        if (PlayerPrefs.GetString("RatePopUpShown") == "false")
        {
            Debug.Log("Check Rate --");
            if (!PlayerPrefs.HasKey(StaticVariables.Is_RateDone))
            {
                PlayerPrefs.SetString(StaticVariables.Is_RateDone, "false");
            }
            if (!PlayerPrefs.HasKey(StaticVariables.Is_RateRand))
            {
                PlayerPrefs.SetInt(StaticVariables.Is_RateRand, 1);
            }
            if (PlayerPrefs.GetString(StaticVariables.Is_RateDone) == "false")
            {
                // The prompt shows only when Is_RateRand is a multiple of 5: with the seeded value
                // 1, 1 % 5 is 1 and nothing is scheduled, while 5 or 10 would call ShowPopUp two
                // seconds later.
                if (PlayerPrefs.GetInt(StaticVariables.Is_RateRand) % 5 == 0 && Is_GameOpen)
                {
                    Debug.Log("Now Show");
                    Invoke("ShowPopUp", 2f);
                    Is_GameOpen = false;
                }
                else
                {
                    Is_GameOpen = false;
                    Debug.Log("Rate Done");
                }
            }
            else
            {
                Debug.Log("Rate Done.........");
            }
        }
        // The menu page animations start one second after load, through After.
        Invoke("After", 1f);
        _pageState = States.main;
        scoreVal.text = StaticVariables.totalScore.ToString();
        starsVal.text = StaticVariables.totalStars.ToString();
        SoundsManager._soundManager.PlaySound(SoundsManager._soundManager.menuSound);
        GUIClickEvent._events._currentPage = pageState.menuPage;
        // Needs StaticVariables.buyCosts already filled, as UnlockSetter.OnEnable does, because
        // SetPacksValue reads slots 0 to 3.
        SetPacksValue();
        // A claimed bonus (flag 1, reset to 0 by UnlockSetter on a new day) hides the daily bonus
        // button.
        if (PlayerPrefs.GetInt(StaticVariables._dailyBonusClaimed) == 1)
        {
            dialyBonusBtn.enabled = false;
        }
        exitPopup.SetActive(false);
        AdsManager.mee.MenuAd(StaticVariables.selectedLevel);
        // The StartMenu flag sends the StartUnique analytics event once per install, until
        // PlayerPrefs are cleared.
        if (PlayerPrefs.GetInt("StartMenu", 0) == 0)
        {
            Analytics.gua.sendEventHit("StartUnique", "StartMenu", null, -1);
            PlayerPrefs.SetInt("StartMenu", 1);
            Debug.Log("done tracking for StartMenu=");
        }
    }

    private void ShowPopUp()
    {
        NativePopUp.myScript.Show_Rate1();
    }

    private void runActionss()
    {
    }

    private void HandleauthenticationFailedEvent(string obj)
    {
    }

    private void HandleauthenticationSucceededEvent(string obj)
    {
    }

    private void CheckGoogleSignin()
    {
    }

    void Update()
    {
        // Score is refreshed every frame so changes to totalScore show while the menu is open; the
        // stars label is set only in Start.
        scoreVal.text = StaticVariables.totalScore.ToString();
    }

    private void After()
    {
        _menuPage.CallAllAnims();
    }

    public void OnSettingsClick()
    {
        // Works only from the main page; in any other state the click does nothing.
        if (_pageState == States.main)
        {
            _menuPage.ReverseAll();
            _settingsPage.CallAllAnims();
            topDown.CallStart();
            _pageState = States.settings;
            // Pushes the flight 10 units along z over one second, after which FlightComplete snaps
            // it back to flightStartpos.
            iTween.MoveAdd(flight.gameObject, iTween.Hash("z", 10, "time", 1f, "easeType", iTween.EaseType.linear, "oncomplete", "FlightComplete", "oncompletetarget", gameObject));
        }
    }

    public void OnPacksClick()
    {
        if (_pageState == States.main)
        {
            // buyCosts has 10 slots, but only the first 7 are filled, from the first 7 SKUs; a SKU
            // with no saved price reads as "Buy".
            if (StaticVariables.buyCosts == null)
            {
                StaticVariables.buyCosts = new string[10];
            }
            for (int i = 0; i < 7; i++)
            {
                StaticVariables.buyCosts[i] = PlayerPrefs.GetString(InAppPurchaseManager.allSkus[i], "Buy");
            }
            _menuPage.ReverseAll();
            // Runs after the refresh above so the pack labels show current prices.
            SetPacksValue();
            _packs.CallAllAnims();
            topDown.CallStart();
            _pageState = States.packs;
            iTween.MoveAdd(flight.gameObject, iTween.Hash("z", 10, "time", 1f, "easeType", iTween.EaseType.linear, "oncomplete", "FlightComplete", "oncompletetarget", gameObject));
        }
    }

    private void SetStoreValues()
    {
        buy0Text.text = "$100";
        buy1Text.text = "$100";
        buy2Text.text = "$100";
        buy3Text.text = "$100";
    }

    /// <summary>
    /// Copies pack prices to labels and hides offers that no longer apply. The label order is
    /// crosswise: packs3Text gets buyCosts[1], packs1Text gets buyCosts[2] and packs2Text gets
    /// buyCosts[3].
    /// </summary>
    private void SetPacksValue()
    {
        packs0Text.text = StaticVariables.buyCosts[0].ToString();
        packs3Text.text = StaticVariables.buyCosts[1].ToString();
        packs1Text.text = StaticVariables.buyCosts[2].ToString();
        packs2Text.text = StaticVariables.buyCosts[3].ToString();
        // Unlock-all-levels hides once unlockedLevels is 25, and the combined levels-and-flights
        // offer hides only when all ten flight flags are also 1.
        if (StaticVariables.unlockedLevels == 25)
        {
            unlockAllLevelsBtn.enabled = false;
            unlockAlllevlsCost.text = string.Empty;
            if (StaticVariables.unlockedFlights == "1_1_1_1_1_1_1_1_1_1_")
            {
                unlovkallLevelsandFlightsBtn.enabled = false;
                unlockAllLevAndfligCost.text = string.Empty;
                unlockAllFlightsCost.text = string.Empty;
                unlockedFlightsBtn.enabled = false;
            }
        }
        // Checked on its own so unlock-all-flights hides even while some levels are still locked.
        if (StaticVariables.unlockedFlights == "1_1_1_1_1_1_1_1_1_1_")
        {
            unlockedFlightsBtn.enabled = false;
            unlockAllFlightsCost.text = string.Empty;
        }
        // The no-ads offer hides once gameConfigs.NoAdsDone holds "true".
        if (PlayerPrefs.GetString(gameConfigs.NoAdsDone) == "true")
        {
            noadsBtn.enabled = false;
            noadsCost.text = string.Empty;
        }
    }

    private void SetAllToIntialText()
    {
        buy0Text.text = string.Empty;
        buy1Text.text = string.Empty;
        buy2Text.text = string.Empty;
        buy3Text.text = string.Empty;
        packs0Text.text = string.Empty;
        packs1Text.text = string.Empty;
        packs2Text.text = string.Empty;
        packs3Text.text = string.Empty;
    }

    public void BackButtonClick()
    {
        // Each non-main state reverses its own page, replays the menu animations, reverses the top
        // bar and restarts the flight mover; in the main state nothing happens.
        switch (_pageState)
        {
            case States.packs:
            {
                _menuPage.CallAllAnims();
                _packs.ReverseAll();
                topDown.Reverse();
                flight.CallStart();
                _pageState = States.main;
                break;
            }
            case States.settings:
            {
                _menuPage.CallAllAnims();
                _settingsPage.ReverseAll();
                topDown.Reverse();
                flight.CallStart();
                _pageState = States.main;
                break;
            }
            case States.store:
            {
                _menuPage.CallAllAnims();
                _storePage.ReverseAll();
                topDown.Reverse();
                flight.CallStart();
                _pageState = States.main;
                break;
            }
        }
    }

    public void OnStoreClick()
    {
        // Prices are refreshed before the state check, so even a click that changes no page
        // reloads them.
        settingPrice.SetValues();
        if (StaticVariables.buyCosts == null)
        {
            StaticVariables.buyCosts = new string[10];
        }
        for (int i = 0; i < 7; i++)
        {
            StaticVariables.buyCosts[i] = PlayerPrefs.GetString(InAppPurchaseManager.allSkus[i], "Buy");
        }
        // The checks run in order on the updated state: coming from main sets store, which matches
        // neither later check, so each click makes at most one transition.
        if (_pageState == States.main)
        {
            _menuPage.ReverseAll();
            _storePage.CallAllAnims();
            topDown.CallStart();
            _pageState = States.store;
            iTween.MoveAdd(flight.gameObject, iTween.Hash("z", 10, "time", 1f, "easeType", iTween.EaseType.linear, "oncomplete", "FlightComplete", "oncompletetarget", gameObject));
        }
        // From settings or packs the store replaces the open page directly, without the top bar
        // and flight moves used when leaving main.
        if (_pageState == States.settings)
        {
            _settingsPage.ReverseAll();
            _storePage.CallAllAnims();
            _pageState = States.store;
        }
        if (_pageState == States.packs)
        {
            _packs.ReverseAll();
            _storePage.CallAllAnims();
            _pageState = States.store;
        }
    }

    private void FlightComplete()
    {
        // Callback named in the iTween hashes above; it undoes the z push.
        flight.transform.position = flightStartpos;
    }

    public void OnPromoCodeSuccess()
    {
        // Saves all levels and flights as unlocked, then reloads StaticVariables from PlayerPrefs
        // so both agree; the buttons change only when SetPacksValue next runs.
        PlayerPrefs.SetString("UnlockedFlights", "1_1_1_1_1_1_1_1_1_1_");
        PlayerPrefs.SetInt("UnlockedLevels", 25);
        StaticVariables.unlockedFlights = PlayerPrefs.GetString("UnlockedFlights");
        StaticVariables.unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
    }
}
