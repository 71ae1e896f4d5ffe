// The menu, the store, the selections and the pause pages, played through the host as a player would.
using System;
using System.Text.RegularExpressions;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Counts non-overlapping literal matches. Regex.Escape keeps characters such as '(' in the
    /// searched part from being read as pattern syntax.
    /// </summary>
    static int Times(string text, string part) { return Regex.Matches(text, Regex.Escape(part)).Count; }

    [Fact]
    public void FirstStartWritesTheKeysAndShowsTheMenu()
    {
        Session s = new Session();
        Assert.False(s.Texts().ContainsKey("exitQuestion"));
        s.Play("wait 1.2");
        // At 1.2 seconds the menu panel is partway, between y -0.9 and -0.1; the rest of the
        // checks come after another second.
        Assert.InRange((float)Session.Get(s.Find("MenuPanel"), "transform.position.y"), -0.9f, -0.1f);
        s.Play("wait 1");
        // A first start opens only the first of the ten flight slots and stores TutorialShown as
        // the string "false".
        Assert.Equal("1_0_0_0_0_0_0_0_0_0_", s.Pref("UnlockedFlights"));
        Assert.Equal("false", s.Pref("TutorialShown"));
        Assert.Equal("0", s.Texts()["score"]);
        Assert.Equal("0", s.Texts()["stars"]);
        Assert.Equal("Buy", s.Get("MenuManager._instance.packs0Text.text"));
        Assert.Equal("menuSound", s.Get("SoundsManager._soundManager.audioSource.clip.name"));
        // Going into flight selection and back to Menu still leaves StartMenu counted once, and no
        // page ad is requested.
        s.Play("click menu start\nwait 1\nclick FlightSelectionBack\nwait 2");
        Assert.Equal("Menu", s.Scene);
        Assert.Equal(1, Times(s.Output, "Analytics: StartUnique StartMenu"));
        Assert.DoesNotContain("Ads: page", s.Output);
    }

    [Fact]
    public void MenuPagesSwapAndBackGoesHome()
    {
        Session s = new Session();
        // The settings page hides the score and puts MenuFlight at z = 15. The store page moves it
        // to 10.
        s.Play("wait 2\nclick setting\nwait 0.5");
        Assert.Equal("settings", s.Get("MenuManager._pageState").ToString());
        Assert.False(s.Texts().ContainsKey("score"));
        Assert.Equal(15f, (float)Session.Get(s.Find("MenuFlight"), "transform.position.z"), 0);
        s.Play("click menustoreButton\nwait 1");
        Assert.Equal("store", s.Get("MenuManager._pageState").ToString());
        Assert.Equal("Buy", s.Texts()["getit3Price"]);
        Assert.Equal(10f, (float)Session.Get(s.Find("MenuFlight"), "transform.position.z"));
        // MenuBack from a sub page returns to main, so packages can be opened next. The last
        // MenuBack brings the score text back.
        s.Play("click MenuBack\nwait 1\nclick packages\nwait 1");
        Assert.Equal("Buy", s.Texts()["unlockAllFlightsPrice"]);
        s.Play("click MenuBack\nwait 1");
        Assert.Equal("main", s.Get("MenuManager._pageState").ToString());
        Assert.Equal("0", s.Texts()["score"]);
    }

    [Fact]
    public void SoundButtonTogglesVolumeAndTexture()
    {
        Session s = new Session();
        // Each sound click toggles AudioListener.volume between 0 and 1 and swaps the AudioEffect
        // texture to match.
        s.Play("wait 2\nclick setting\nwait 1\nclick sound");
        Assert.Equal(0f, s.Get("UnityEngine.AudioListener.volume"));
        Assert.Equal("soundOff", Session.Get(s.Find("AudioEffect"), "transform.gameObject.components.1.texture.name"));
        s.Play("click sound");
        Assert.Equal(1f, s.Get("UnityEngine.AudioListener.volume"));
        Assert.Equal("soundOn", Session.Get(s.Find("AudioEffect"), "transform.gameObject.components.1.texture.name"));
    }

    [Fact]
    public void DailyBonusIsClaimedOnceADayAndCountsTheDays()
    {
        Session s = new Session();
        // The first claim adds 100 to TotalScore and sets _dailyBonusClaimed to 1. A second claim
        // finds its button gone.
        s.Play("wait 2\nclick DialyBonus\nwait 1\nclick ClaimDialyBonus");
        Assert.Equal(100, s.Pref("TotalScore"));
        Assert.Equal(1, s.Pref("_dailyBonusClaimed"));
        Assert.Contains("no visible button: ClaimDialyBonus", s.Play("click ClaimDialyBonus"));
        // A session built from s on the same day shows no bonus button, and the score still reads
        // 100.
        Session sameDay = new Session(s);
        Assert.Contains("no visible button: DialyBonus", sameDay.Play("wait 2\nclick DialyBonus"));
        Assert.Equal("100", sameDay.Texts()["score"]);
        // Setting the last day to yesterday lets the claim count day 2 and add 200, taking
        // TotalScore from 100 to 300.
        string yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
        Session nextDay = new Session(s, ("_dailyBonusLastDay", yesterday));
        nextDay.Play("wait 2\nclick DialyBonus\nwait 1\nclick ClaimDialyBonus");
        Assert.Equal(2, nextDay.Pref("_dailyBonusDaysCount"));
        Assert.Equal(300, nextDay.Pref("TotalScore"));
    }

    [Fact]
    public void DailyBonusDayCountRestartsAfterAGap()
    {
        // A last day long past resets a day count of 2 back to 1 and makes the bonus available
        // again, even with _dailyBonusClaimed at 1.
        Session s = new Session(new Session(), ("_dailyBonusDaysCount", 2), ("_dailyBonusLastDay", "2000-01-01"), ("_dailyBonusClaimed", 1));
        Assert.Equal(1, s.Pref("_dailyBonusDaysCount"));
        Assert.Equal(true, s.Get("StaticVariables.isDailyBonusAvaliable"));
    }

    [Fact]
    public void StoreAsksBillingForTheRightProductAndGrantsOnlyWhenPaid()
    {
        Session s = new Session();
        // Six unpaid clicks are matched against six allSkus indexes. The asserts check only that
        // each refusal appears somewhere in the output, not which button asked for which product.
        string asked = s.Play("wait 2\nclick packages\nwait 1\nclick buy0\nclick buy1\nclick buy2\nclick buy3\nclick menustoreButton\nwait 1\nclick getit0\nclick getit3");
        foreach (int sku in new[] { 0, 2, 3, 1, 4, 7 })
            Assert.Contains("purchase " + s.Get("InAppPurchaseManager.allSkus." + sku) + " failed: unpaid", asked);
        Assert.Equal(0, s.Pref("UnlockedLevels"));
        Assert.Equal(0, s.Pref("TotalScore"));
        Assert.Equal("Buy", s.Texts()["getit0Price"]);
        // With paidForTests set, getit1, buy3 and buy0 together give 100000 coins, open all ten
        // flights and set NoAdsDone, while UnlockedLevels stays 0.
        s.SetStatic("GoogleIAB", "paidForTests", true);
        s.Play("click getit1\nclick MenuBack\nwait 1\nclick packages\nwait 1\nclick buy3\nclick buy0");
        Assert.Equal(100000, s.Pref("TotalScore"));
        Assert.Equal("1_1_1_1_1_1_1_1_1_1_", s.Pref("UnlockedFlights"));
        Assert.Equal("true", s.Pref("NoAdsDone"));
        Assert.Equal(0, s.Pref("UnlockedLevels"));
        s.Play("click promo");
        Assert.Equal(25, s.Get("StaticVariables.unlockedLevels"));
    }

    [Fact]
    public void UnlockAllLevelsBoughtInLevelSelectionOpensTheLevels()
    {
        Session s = new Session();
        s.SetStatic("GoogleIAB", "paidForTests", true);
        // Paid this time, the sequence logs exactly one Billing purchase. UnlockedLevels becomes
        // 25, lock 24 (the last of 25) is off, and Level02 now opens its info.
        Assert.Single(Regex.Matches(s.Play("wait 2\nclick menu start\nwait 1\nclick Play\nwait 1\nclick Level02\nwait 1\nclick BuyAllLvls"), "Billing: purchase"));
        Assert.Equal(25, s.Pref("UnlockedLevels"));
        Assert.Equal(false, s.Get("LevelSelctions._instance.locks.24.enabled"));
        s.Play("click CloseSidePopUp\nwait 1\nclick Level02");
        Assert.Equal("Level 2", s.Texts()["levelInfoText"]);
    }

    [Fact]
    public void VideoForCoinsAddsFiveHundredOnResume()
    {
        Session s = new Session();
        // The rewarded video is logged at once, but the 500 coins and the toast only arrive on the
        // next wait.
        string shown = s.Play("wait 2\nclick Btn_Video");
        Assert.Contains("Ad: rewardedVideo", shown);
        Assert.Equal(0, s.Pref("TotalScore"));
        Assert.Contains("Toast: Congratulations you got 500 Coins..", s.Play("wait 0.1"));
        Assert.Equal(500, s.Pref("TotalScore"));
    }

    [Fact]
    public void RateShareFeedbackLikeAndMoreGamesReachTheirStandIns()
    {
        Session s = new Session();
        // Each of the five buttons is checked through its logged line. Rate also stores
        // RatePopUpShown "true", after which Btn_RateClose is no longer visible.
        string o = s.Play("wait 2\nclick Btn_Rate\nclick ShareMenu\nclick FBLIKE\nclick FeedBack\nclick more games");
        Assert.Equal("true", s.Pref("RatePopUpShown"));
        Assert.Contains("OpenURL: market://details?id=", o);
        Assert.Contains("Share: ", o);
        Assert.Contains("OpenURL: https://www.facebook.com/examplestudio/", o);
        Assert.Contains("OpenURL: mailto:", o);
        Assert.Contains("OpenURL: https://example.com/store/more-games", o);
        Assert.Contains("no visible button: Btn_RateClose", s.Play("wait 1\nclick Btn_RateClose"));

        // In game, Later after a fail sets cannotShowRatepopup and hides Rate. The next fail shows
        // Rate again, and clicking it stores "true".
        Session game = Session.Veteran(("RatePopUpShown", "false"));
        game.Play(Session.ToLevel(6) + "click InfoOk\nkey Escape\nclick ExitYes\nwait 1\nclick Later");
        Assert.Equal(true, game.Get("StaticVariables.cannotShowRatepopup"));
        Assert.Contains("no visible button: Rate", game.Play("click Rate"));
        game.Play("click RETRY\nwait 2\nclick InfoOk\nkey Escape\nclick ExitYes\nwait 1\nclick Rate");
        Assert.Equal("true", game.Pref("RatePopUpShown"));
        game.Play("wait 3");
        // After a third fail, CancelRate is clicked once, and a second click finds it gone.
        game.Play("click RETRY\nwait 2\nclick InfoOk\nkey Escape\nclick ExitYes\nwait 1\nclick CancelRate");
        Assert.Contains("no visible button: CancelRate", game.Play("click CancelRate"));
    }

    [Fact]
    public void FacebookShareWaitsForALoginThatIsRefused()
    {
        Session s = Session.Veteran();
        // Clicking ShareNow after winning level 21 sets IsShareOnLoggedIn while the Facebook login
        // is refused. CancelShare then hides ShareNow.
        s.Play(Session.ToLevel(21) + "click InfoOk\nwait 33\nclick ShareNow\nwait 0.5");
        Assert.Equal(true, s.Get("FBMainMenu.IsShareOnLoggedIn"));
        Assert.Contains("FB: login (public_profile,email) refused", s.Output);
        s.Play("click CancelShare");
        Assert.Contains("no visible button: ShareNow", s.Play("click ShareNow"));
    }

    [Fact]
    public void AdsRelatedButtonsDoWhatTheySay()
    {
        Session s = new Session();
        string c = "call BtnAct_AdsRelated.";
        // All the Call_ methods run in one script. Puchase_Check 5 asks billing for allSkus entry
        // 5, and Puchase_Check 9 is expected to log an IndexOutOfRangeException.
        string o = s.Play("wait 2\n" + c + "Call_Authenticate\n" + c + "Call_Share\n" + c + "Call_MoreGames\n" + c + "Call_Like\n" + c + "Call_FbShare\nwait 1\n"
            + c + "Call_Feedback\n" + c + "Puchase_Check 5\n" + c + "Call_FBWithOutId\n" + c + "Puchase_Check 9");
        Assert.Contains("authenticate failed", o);
        Assert.Equal(true, s.Get("GameConfigs2015.ShowAchievementsOnSignIn"));
        Assert.Contains("Share: ", o);
        Assert.Contains("OpenURL: https://example.com/store/more-games", o);
        Assert.Contains("OpenURL: https://social.example/studio-page/", o);
        // Two refused logins are expected from these calls, and IsShareOnLoggedIn is left true.
        Assert.Equal(2, Times(o, "FB: login (public_profile,email) refused"));
        Assert.Equal(true, s.Get("FBMainMenu.IsShareOnLoggedIn"));
        Assert.Contains("OpenURL: mailto:", o);
        Assert.Contains("purchase " + s.Get("InAppPurchaseManager.allSkus.5") + " failed: unpaid", o);
        Assert.Contains("IndexOutOfRangeException", o);
    }

    [Fact]
    public void SignInIsRefusedAndTheWishToShowIsKept()
    {
        Session s = new Session();
        // Sign in, LB and achiement each fail to authenticate, and both show-on-sign-in flags stay
        // true.
        string o = s.Play("wait 2\nclick sign in\nclick LB\nclick achiement");
        Assert.Equal(3, Times(o, "authenticate failed"));
        Assert.Equal(true, s.Get("GameConfigs2015.ShowLeaderBoardsOnSignIn"));
        Assert.Equal(true, s.Get("GameConfigs2015.ShowAchievementsOnSignIn"));
        // With four flights open and 100000 coins, buying the fifth logs ACHIEVEMENT_4_ID but not
        // _3_. Buying on through the tenth logs ACHIEVEMENT_5_ID.
        Session rich = new Session(s, ("TotalScore", 100000), ("UnlockedFlights", "1_1_1_1_0_0_0_0_0_0_"));
        string bought = rich.Play("wait 2\nclick menu start\nwait 1\nclick Board5\nclick buyFlight");
        Assert.Contains("unlockAchievement ACHIEVEMENT_4_ID", bought);
        Assert.DoesNotContain("unlockAchievement ACHIEVEMENT_3_ID", bought);
        rich.Play("click Board6\nclick buyFlight\nclick Board7\nclick buyFlight\nclick Board8\nclick buyFlight\nclick Board9\nclick buyFlight");
        Assert.Contains("unlockAchievement ACHIEVEMENT_5_ID", rich.Play("click Board10\nclick buyFlight"));
    }

    [Fact]
    public void BackKeyShowsExitPopupsAndExitYesQuitsOrFails()
    {
        Session s = new Session();
        // Escape on a sub page returns to main. A second Escape asks to exit, ExitCancel clears
        // the question, and Escape then ExitYes quits.
        s.Play("wait 2\nclick setting\nwait 1\nkey Escape\nwait 1");
        Assert.Equal("main", s.Get("MenuManager._pageState").ToString());
        s.Play("key Escape");
        Assert.Equal("Exit the game?", s.Texts()["exitQuestion"]);
        s.Play("click ExitCancel");
        Assert.False(s.Texts().ContainsKey("exitQuestion"));
        Assert.Contains("Application.Quit", s.Play("key Escape\nclick ExitYes"));

        Session game = Session.Veteran();
        // In game, Escape shows no exit pop-up while the info panel is up. After InfoOk it freezes
        // time, ExitYes fails the level with the fail panel at y = 0, and Escape there still shows
        // no pop-up.
        game.Play(Session.ToLevel(6) + "key Escape");
        Assert.Equal(false, game.Get("UIManager._uiManager.exitPopUp.activeSelf"));
        game.Play("click InfoOk\nwait 1\nkey Escape");
        Assert.Equal(0f, game.Get("UnityEngine.Time.timeScale"));
        game.Play("click ExitYes\nwait 1\nkey Escape");
        Assert.Equal("gameFailed", game.Get("GameManager._gameState").ToString());
        Assert.Equal(0f, (float)Session.Get(game.Find("LevelFailPanel"), "transform.position.y"));
        Assert.Equal(false, game.Get("UIManager._uiManager.exitPopUp.activeSelf"));
    }

    [Fact]
    public void FlightSelectionShowsPricesBuysWithCoinsAndPlays()
    {
        // Seeded with 5000 coins, the flow goes through Loading. Board3 costs 4000 with Play
        // hidden, and buying it leaves 1000 and opens the third slot.
        Session s = new Session(new Session(), ("TotalScore", 5000));
        s.Play("wait 2\nclick menu start");
        Assert.Equal("Loading", s.Scene);
        s.Play("wait 0.1\nclick Board3");
        Assert.Equal("FlightSelection", s.Scene);
        Assert.Equal("4000", s.Texts()["flightPrice"]);
        Assert.Contains("no visible button: Play", s.Play("click Play"));
        s.Play("click buyFlight");
        Assert.Equal(1000, s.Pref("TotalScore"));
        Assert.Equal("1_0_1_0_0_0_0_0_0_0_", s.Pref("UnlockedFlights"));
        // Buying Board4 with 1000 left brings up the unlock-all side pop-up, where BuyAllFlights
        // logs a single billing purchase.
        s.Play("click Board4\nclick buyFlight\nwait 1");
        Assert.Equal(true, s.Get("StaticVariables.sidePopUpunlockFlightsShowing"));
        Assert.Single(Regex.Matches(s.Play("click BuyAllFlights"), "Billing: purchase"));
        s.Play("click CloseSidePopUp\nwait 1\nclick FlightSelstoreButton\nwait 1");
        Assert.Equal(false, s.Get("StaticVariables.sidePopUpunlockFlightsShowing"));
        Assert.Equal("Buy", s.Texts()["getit2Price"]);
        // Playing Board3 stores LastSelectedFlight 2 and moves to level selection. The back
        // buttons lead to Menu.
        s.Play("click FlightSelectionBack\nwait 1\nclick Board3\nclick Play\nwait 0.1");
        Assert.Equal(2, s.Pref("LastSelectedFlight"));
        Assert.Equal("LevelSelction", s.Scene);
        s.Play("click LevSelBack\nwait 0.1\nclick FlightSelectionBack\nwait 0.1");
        Assert.Equal("Menu", s.Scene);
    }

    [Fact]
    public void FiveVideosUnlockTheShownFlight()
    {
        Session s = new Session();
        s.Play("wait 2\nclick menu start\nwait 1\nclick Board2");
        string o = "";
        // Five reward calls on Board2 count the toasts down to the unlock message. Board3 then has
        // no video button, and the second slot is open with selectedFlight 1.
        for (int i = 0; i < 5; i++) o += s.Play("call BtnAct_AdsRelated.Call_RewardVideo 1");
        Assert.Contains("Toast: Watch 4 more video's to Unlock the Flight", o);
        Assert.Contains("Toast: Watch 1 more video's to Unlock the Flight", o);
        Assert.Contains("Toast: Congratulations Flight is Unlocked..! Play with more Flight..!", o);
        Assert.Contains("no visible button", s.Play("click Board3\ncall BtnAct_AdsRelated.Call_RewardVideo 1"));
        Assert.Equal("1_1_0_0_0_0_0_0_0_0_", s.Pref("UnlockedFlights"));
        Assert.Equal(1, s.Get("StaticVariables.selectedFlight"));
    }

    [Fact]
    public void LevelSelectionPagesLocksInfoStoreAndAccept()
    {
        Session s = new Session(new Session(), ("UnlockedLevels", 11), ("TutorialShown", "true"), ("Is_NewGame", "false"), ("AchivedStars", "3_2_1_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_"));
        s.Play("wait 2\nclick menu start\nwait 1\nclick Play\nwait 3");
        // UnlockedLevels 11 leaves levels through 12 open: lock 11 is off and lock 12 is on.
        Assert.Equal(true, s.Get("LevelSelctions._instance.locks.12.enabled"));
        Assert.Equal(false, s.Get("LevelSelctions._instance.locks.11.enabled"));
        Assert.Equal(true, Session.Get(s.Find("Level02"), "transform.children.1.gameObject.components.1.enabled"));
        Assert.Equal(false, Session.Get(s.Find("Level02"), "transform.children.2.gameObject.components.1.enabled"));
        // Clicking the locked Level13 shows the unlock side pop-up, and LevSelBack then keeps the
        // scene in LevelSelction.
        s.Play("click nextLev\nwait 1\nclick Level13\nwait 1\nclick LevSelBack\nwait 1");
        Assert.Equal(true, s.Get("StaticVariables.sidePopUpunlockLevelsShowing"));
        Assert.Equal("LevelSelction", s.Scene);
        // The same press-and-release gesture now leaves the page at 1 with the dot at x 0.35. A
        // prevLev later moves the dot to x 0.3.
        s.Play("key Escape\nwait 1\nclick Play\nwait 3\npress Level02 0.5\npress Level01 0.5\nrelease\nwait 2");
        Assert.Equal(1, s.Get("LevelSelctions._instance.currentLevelsPgae"));
        Assert.Equal(0.35f, (float)Session.Get(s.Find("dot"), "transform.position.x"), 3);
        s.Play("click Level13\nwait 1\nclick CloseSidePopUp\nwait 1\nclick Level12");
        Assert.Equal("Level 12", s.Texts()["levelInfoText"]);
        s.Play("click InfoClose\nclick LevStoreButton\nwait 1");
        Assert.Equal("Buy", s.Texts()["getit1Price"]);
        s.Play("click LevSelBack\nwait 1\nclick prevLev\nwait 1");
        Assert.Equal(0.3f, (float)Session.Get(s.Find("dot"), "transform.position.x"), 3);
        // Level12 is not visible on the first page. nextLev shows it, and accepting enters InGame
        // with selectedLevel 12 and currentLevelScore 1600.
        Assert.Contains("no visible button: Level12", s.Play("click Level12"));
        s.Play("click nextLev\nwait 1\nclick Level12\nclick Accept\nwait 0.1");
        Assert.Equal("InGame", s.Scene);
        Assert.Equal(1600, s.Get("StaticVariables.currentLevelScore"));
        Assert.Equal(12, s.Get("StaticVariables.selectedLevel"));
    }

    [Fact]
    public void PauseStoreRetryHomeNextAndMenu()
    {
        Session s = Session.Veteran();
        // Pause freezes time, the in-game store opens over it, and PauseClose brings timeScale
        // back to 1.
        s.Play(Session.ToLevel(6) + "click InfoOk\nwait 1\nclick pause");
        Assert.Equal(0f, s.Get("UnityEngine.Time.timeScale"));
        s.Play("click PlayAreaStoreButton\nwait 0.1");
        Assert.Equal("Buy", s.Texts()["getit0Price"]);
        s.Play("click storeBackPlayArea\nclick PauseClose\nwait 1");
        Assert.Equal(1f, s.Get("UnityEngine.Time.timeScale"));
        // Retry from pause puts the flight back at z = 0 and leaves retryused false. The RETRY
        // after pressing A sets it true.
        s.Play("click pause\nclick retry\nwait 0.1");
        Assert.Equal(false, s.Get("StaticVariables.retryused"));
        Assert.Equal(0f, (float)s.Get("GameManager._manager._currentFlightGameObject.transform.position.z"), 0);
        s.Play("wait 2\nclick InfoOk\nkey A\nwait 1\nclick RETRY\nwait 0.1");
        Assert.Equal(true, s.Get("StaticVariables.retryused"));
        Assert.Equal("InGame", s.Scene);
        // Home from pause goes to FlightSelection with time running again. next after winning
        // level 6 also leads there, and Menu after pressing A leads to the Menu scene.
        s.Play("wait 2\nclick InfoOk\nclick pause\nclick home\nwait 0.1");
        Assert.Equal("FlightSelection", s.Scene);
        Assert.Equal(1f, s.Get("UnityEngine.Time.timeScale"));
        s.Play("wait 1\nclick Play\nwait 1\nclick Level06\nclick Accept\nwait 2\nclick InfoOk\nwait 33\nclick next\nwait 0.1");
        Assert.Equal("FlightSelection", s.Scene);
        s.Play("wait 1\nclick Play\nwait 1\nclick Level06\nclick Accept\nwait 2\nclick InfoOk\nkey A\nwait 1\nclick Menu\nwait 0.1");
        Assert.Equal("Menu", s.Scene);
    }
}
