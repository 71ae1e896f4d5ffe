// The levels, the in-game pages and the rules they rest on, flown through the host.
using System;
using Xunit;

/// <summary>
/// Each test feeds a Session newline-separated script lines (click, wait, axis, press, key, call).
/// It then reads object paths, screen texts, prefs and the output log.
/// </summary>
public class LevelTests
{
    /// <summary>Level 2 and its kind: dive to under 10, level out, let the speed run down over the area.</summary>
    const string Land = "click InfoOk\nwait 1\naxis 0 0.5\nwait 5\naxis 0 0\nwait 6\n";
    /// <summary>An air level flown straight ahead at the start's throttle.</summary>
    const string Straight = "click InfoOk\nwait 33\n";

    /// <summary>
    /// A veteran session is made unless one is passed in, which lets a caller seed prefs first. The
    /// level entry and the lines run as one script, and the same session is returned for further
    /// Play calls.
    /// </summary>
    static Session Fly(int level, string lines, Session s = null)
    {
        s = s ?? Session.Veteran();
        s.Play(Session.ToLevel(level) + lines);
        return s;
    }

    /// <summary>
    /// Get hands back boxed ints or floats depending on the field, so Convert.ToSingle lets either
    /// be compared as a float.
    /// </summary>
    static float Number(Session s, string path) { return Convert.ToSingle(s.Get(path)); }

    [Fact]
    public void LevelStartsWithTheChosenFlightAndFlies()
    {
        // LastSelectedFlight 2 points at the third slot of "1_0_1_…", which is open, and the
        // flight that appears is named Flight3.
        Session s = Session.Veteran(("UnlockedFlights", "1_0_1_0_0_0_0_0_0_0_"), ("LastSelectedFlight", 2));
        s.Play(Session.ToLevel(2));
        Assert.Equal("Flight3", s.Get("GameManager._manager._currentFlightGameObject.name"));
        Assert.Equal("Follow the Radar to Land the Flight in a Safe Area", s.Texts()["levelInfoText"]);
        // Before InfoOk, timeScale reads 0. After InfoOk, a second of play and the two clicks, it
        // reads 1.
        Assert.Equal(0f, s.Get("UnityEngine.Time.timeScale"));
        s.Play("click InfoOk\nwait 1\nclick landing gear\nclick brake");
        Assert.Equal(1f, s.Get("UnityEngine.Time.timeScale"));
        Assert.Equal("landingGlow", s.Get("UIManager._uiManager.landing.texture.name"));
        Assert.Equal(false, s.Get("GameManager._manager.landingGearTrigger.activeSelf"));
        Assert.Equal("brakeGlow", s.Get("UIManager._uiManager.brake.texture.name"));
        float speed = Number(s, "GameManager._manager.flightSpeed");
        // Two seconds at full throttle with the stick at -0.5 must raise flightSpeed by more than
        // 40 and carry the flight past x = 1.
        s.Play("press throttle 1\naxis 1 -0.5\nwait 2");
        Assert.True(Number(s, "GameManager._manager.flightSpeed") > speed + 40);
        Assert.True(Number(s, "GameManager._manager._currentFlightGameObject.transform.position.x") > 1);
        var hud = s.Texts();
        Assert.True(int.Parse(hud["distance"]) > 45);
        // The HUD prints speed as an integer, so it is checked against the float flightSpeed with
        // a margin of 3 either way.
        Assert.InRange(int.Parse(hud["speed"]), Number(s, "GameManager._manager.flightSpeed") - 3, Number(s, "GameManager._manager.flightSpeed") + 3);
        Assert.Equal("1:25", hud["time"]);
    }

    [Fact]
    public void TutorialStepsThroughToTheSavedEnd()
    {
        Session s = new Session();
        s.Play(Session.ToLevel(1));
        Assert.Equal("The Radar Will Give Info About Targets", s.Texts()["tutoText"]);
        string[] steps = { "Air speed Indicators displays flight speed", "Indicates the height of flight from sea level", "Used for landing quickly", "Current objective" };
        foreach (string step in steps)
        {
            // Each TutoOk click moves tutoText to the next entry of steps, in this order.
            s.Play("click TutoOk");
            Assert.Equal(step, s.Texts()["tutoText"]);
        }
        // The fifth TutoOk leaves the pages, and the hints then follow the flying. Climbing with
        // axis 0 -0.3 for four seconds brings up the turn hint.
        s.Play("click TutoOk\npress throttle 1\nwait 1");
        Assert.Equal("Tilt The Phone Up To Climb", s.Texts()["TutoText1"]);
        s.Play("axis 0 -0.3\nwait 4");
        Assert.Equal("Tilt The Phone Left Or Right To Turn", s.Texts()["TutoText2"]);
        // TutorialShown is still the string "false" here and turns "true" within the next five
        // seconds, before the intro completes.
        Assert.Equal("false", s.Pref("TutorialShown"));
        s.Play("wait 5");
        Assert.Equal("true", s.Pref("TutorialShown"));
        s.Play("axis 0 0\nwait 30");
        Assert.Equal("Intro complete!", s.Texts()["introComplete"]);
    }

    [Fact]
    public void RingsOpenOneAfterAnotherAndTheFinishWins()
    {
        // Thirteen seconds into level 6, ring 0 is destroyed, ring 1 is open and listed on the
        // radar, and ring 2 is still hidden.
        Session s = Fly(6, "click InfoOk\nwait 13");
        Assert.Equal(true, s.Get("GameManager._manager._level1.triggers.0.destroyed"));
        Assert.Equal(true, s.Get("GameManager._manager._level1.triggers.1.activeSelf"));
        Assert.Equal(false, s.Get("GameManager._manager._level1.triggers.2.activeSelf"));
        Assert.True(((System.Collections.IList)s.Get("RadarDisplay._instance.totalTargets")).Contains(s.Get("GameManager._manager._level1.triggers.1")));
        s.Play("wait 23");
        Assert.Equal(true, s.Get("GameManager._manager._level1.triggers.2.destroyed"));
        Assert.Contains("On LEVEL WIN", s.Output);
    }

    [Fact]
    public void LandingWinsOnlyLowAndSlowInTheArea()
    {
        // Three runs of level 2 are compared. A short dive stays above 20, a full dive is flown at
        // full throttle, and the Land script succeeds. Both losing runs pass z = 900, so the
        // missing win is down to height or speed, not distance.
        Session high = Fly(2, "click InfoOk\nwait 1\naxis 0 0.5\nwait 3.5\naxis 0 0\nwait 30");
        Assert.True(Number(high, "GameManager._manager.distancefromEarth") > 20);
        Assert.True(Number(high, "GameManager._manager._currentFlightGameObject.transform.position.z") > 900);
        Assert.DoesNotContain("On LEVEL WIN", high.Output);
        Session fast = Fly(2, "click InfoOk\nwait 1\naxis 0 0.5\nwait 5\naxis 0 0\npress throttle 1\nwait 16");
        Assert.True(Number(fast, "GameManager._manager._currentFlightGameObject.transform.position.z") > 900);
        Assert.DoesNotContain("On LEVEL WIN", fast.Output);
        Session slow = Fly(2, Land);
        Assert.Contains("On LEVEL WIN", slow.Output);
        // A win sets gameCompleted and unparents the finish camera, which is switched off again
        // two seconds later.
        Assert.Equal("gameCompleted", slow.Get("GameManager._gameState").ToString());
        Assert.Equal(true, slow.Get("GameManager._manager.finishCamera.activeSelf"));
        Assert.Null(slow.Get("GameManager._manager.finishCamera.transform.parent"));
        slow.Play("wait 2");
        Assert.Equal(false, slow.Get("GameManager._manager.finishCamera.activeSelf"));
    }

    [Fact]
    public void DropsNeedEveryTarget()
    {
        Session s = Fly(3, "click InfoOk");
        // The drop button is not visible at the start. After 8.5 seconds one drop makes five
        // boxes, but one DropPoint remains and no win is logged; only the second drop wins.
        Assert.Contains("no visible button: drop", s.Play("click drop"));
        s.Play("wait 8.5\nclick drop\nwait 0.5");
        Assert.Equal(5, s.Count("Box"));
        Assert.Equal(1, s.Count("DropPoint"));
        Assert.DoesNotContain("On LEVEL WIN", s.Output);
        s.Play("wait 6.5\nclick drop");
        Assert.Contains("On LEVEL WIN", s.Output);
    }

    [Fact]
    public void StarsCountDownAndTheRingWinsOnlyAfterAll()
    {
        // The popUp counts the stars still needed: 3 at two seconds, 2 at seven.
        Session s = Fly(4, "click InfoOk\nwait 2");
        Assert.Equal("Need To Collect : 3", s.Texts()["popUp"]);
        s.Play("wait 5");
        Assert.Equal("Need To Collect : 2", s.Texts()["popUp"]);
        s.Play("wait 14");
        Assert.Contains("On LEVEL WIN", s.Output);
        // Swerving right and then left for a second each misses a star. At the ring the popUp
        // reads "Collect All Stars", then three seconds later "Need To Collect : 3" again, and no
        // win follows.
        Session missed = Fly(4, "click InfoOk\nwait 2\naxis 1 0\nwait 1\naxis -1 0\nwait 1\naxis 0 0\nwait 17");
        Assert.Equal("Collect All Stars", missed.Texts()["popUp"]);
        missed.Play("wait 3");
        Assert.Equal("Need To Collect : 3", missed.Texts()["popUp"]);
        Assert.DoesNotContain("On LEVEL WIN", missed.Output);
    }

    /// <summary>
    /// Levels 5 and 25 stay unwon until their drop button is clicked, and each drop makes five
    /// boxes. Level 10 wins without a drop. Three seconds after any win the matching achievement id
    /// is logged.
    /// </summary>
    [Theory]
    [InlineData(5, "rescueDrop", 6)]
    [InlineData(25, "fireDrop", 10)]
    [InlineData(10, null, 7)]
    public void RescueAndTargetLevelsWinByDropOrByReaching(int level, string drop, int achievement)
    {
        Session s = Fly(level, "wait 4\nclick InfoOk\nwait 9");
        if (drop != null)
        {
            Assert.DoesNotContain("On LEVEL WIN", s.Output);
            s.Play("click " + drop + "\nwait 1");
            Assert.Equal(5, s.Count("Box"));
            s.Play("wait 1");
        }
        Assert.Contains("On LEVEL WIN", s.Output);
        s.Play("wait 3");
        Assert.Contains("unlockAchievement ACHIEVEMENT_" + achievement + "_ID", s.Output);
    }

    [Fact]
    public void StarPickupScoresAndBoosterPushesThenFades()
    {
        // Seeding 49 collected stars means this one pickup brings the pref to 50, the point at
        // which the achievement line is expected.
        Session s = Fly(6, "click InfoOk\nwait 1", Session.Veteran(("TotalstarsCollectedInGame", 49)));
        // Child 0 of level 6 starts in the radar's near list and has left totalTargets five
        // seconds later.
        object star = s.Get("GameManager._manager._level1._childObjects.0");
        Assert.True(((System.Collections.IList)s.Get("RadarDisplay._instance.targetNear")).Contains(star));
        s.Play("wait 5");
        Assert.False(((System.Collections.IList)s.Get("RadarDisplay._instance.totalTargets")).Contains(star));
        Assert.Equal(200, s.Get("GameManager._manager.starsScore"));
        Assert.Equal(1, s.Count("StarParticle"));
        Assert.Equal(50, s.Pref("TotalstarsCollectedInGame"));
        Assert.Contains("unlockAchievement ACHIEVEMENT_1_ID_PLACEHOLDER", s.Output);
        s.Play("wait 1.5");
        // After the pickup, extraForce rises above 1.9 with the trail shown. Ten seconds later it
        // is below 1.5 and the StarParticle is gone.
        Assert.True(Number(s, "StaticVariables.extraForce") > 1.9f);
        Assert.Equal(true, s.Get("GameManager._manager.trailRendereObjs.activeSelf"));
        s.Play("wait 10");
        Assert.True(Number(s, "StaticVariables.extraForce") < 1.5f);
        Assert.Equal(0, s.Count("StarParticle"));
    }

    [Fact]
    public void LevelCompleteGivesStarsScoreAndOpensTheNextLevelOnce()
    {
        // The seed is 5 unlocked levels and a TotalScore of 100. The level's 1700 is added to make
        // 1800, the same figure is submitted to the leaderboard, and UnlockedLevels goes from 5 to
        // 6.
        Session s = Session.Veteran(("UnlockedLevels", 5), ("TotalScore", 100));
        Fly(6, Straight, s);
        Assert.Equal("1700", s.Texts()["levelScore"]);
        Assert.Equal(1800, s.Pref("TotalScore"));
        Assert.Equal(6, s.Pref("UnlockedLevels"));
        // AchivedStars holds one count per level joined by underscores, and the 3 sits in the
        // sixth slot, level 6's.
        Assert.Equal("0_0_0_0_0_3_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_", s.Pref("AchivedStars"));
        Assert.Equal(3, s.Pref("TotalStars"));
        Assert.Contains("submitScore LEADERBOARD_ID_PLACEHOLDER 1800", s.Output);
        Assert.Equal(3, s.Get("GameManager._manager._levelComplete.gotStars"));
        Assert.DoesNotContain("Dialog (rate)", s.Output);
        Assert.Equal(false, s.Get("UIManager._uiManager.sharePopUp.activeSelf"));
        s.Play("wait 60");
        Assert.False(s.Texts().ContainsKey("videoOffer"));
        // Winning level 6 a second time leaves UnlockedLevels at 6, so a level is opened only
        // once.
        s.Play("click next\nwait 1\nclick Play\nwait 2\nclick Level06\nclick Accept\nwait 2\n" + Straight);
        Assert.Equal(6, s.Pref("UnlockedLevels"));
    }

    [Theory]
    [InlineData(2, false, 2)]
    [InlineData(2, true, 1)]
    [InlineData(4, true, 2)]
    public void StarsCountPickupsOrTheStarsLevelAndNoRetry(int level, bool retry, int stars)
    {
        // Level 2 uses Land and level 4 uses Straight. Pressing A, then RETRY, costs level 2 a
        // star (2 becomes 1), while retried level 4 still gets 2. The second star image is on
        // exactly when two or more stars are won.
        Session s = Session.Veteran();
        s.Play(Session.ToLevel(level) + (retry ? "click InfoOk\nkey A\nwait 1\nclick RETRY\nwait 2\n" : "") + (level == 2 ? Land : Straight) + "wait 2");
        Assert.Equal(stars, s.Get("GameManager._manager._levelComplete.gotStars"));
        Assert.Equal(stars >= 2, s.Get("GameManager._manager._levelComplete.stars.1.enabled"));
    }

    [Fact]
    public void RatePromptFollowsTheRateLevels()
    {
        Session rate = Fly(10, "wait 4\nclick InfoOk\nwait 12");
        Assert.Contains("Dialog (rate): ", rate.Output);
    }

    [Fact]
    public void CrashKillsTheFlightAndShowsTheFailScreen()
    {
        // Five seconds at full throttle with the stick fully forward crashes level 2. The result
        // is a dead flight, a failed game, one Blast, the crashed mark, the fail panel at y = 0,
        // and gravity on in the flight's component at index 1.
        Session s = Fly(2, "click InfoOk\nwait 1\npress throttle 1\naxis 0 1\nwait 5");
        Assert.Equal("dead", s.Get("GameManager._flightState").ToString());
        Assert.Equal("gameFailed", s.Get("GameManager._gameState").ToString());
        Assert.Equal(1, s.Count("Blast"));
        Assert.Equal(true, s.Get("GameManager._manager._levelFail.crashed.enabled"));
        Assert.Equal(0f, (float)Session.Get(s.Find("LevelFailPanel"), "transform.position.y"));
        Assert.Equal(true, s.Get("GameManager._manager._currentFlightGameObject.components.1.useGravity"));

        Session intro = new Session();
        // Leaving the tutorial with Escape and ExitYes shows the intro's own fail text and stores
        // Is_NewGame as "false".
        intro.Play(Session.ToLevel(1) + "click TutoOk\nclick TutoOk\nclick TutoOk\nclick TutoOk\nclick TutoOk\nkey Escape\nclick ExitYes\nwait 1");
        Assert.Equal("Try the intro again", intro.Texts()["introFail"]);
        Assert.Equal("false", intro.Pref("Is_NewGame"));
    }

    [Fact]
    public void TimeUpOffersAVideoForMoreTimeOrFails()
    {
        // VideoCancel called before any offer is refused as not visible. After 90 seconds the
        // time-up offer appears with timeScale at 0.
        Session s = Fly(1, "click InfoOk\nwait 1\ncall GameManager.VideoCancel\nwait 90");
        Assert.Contains("no visible button: GameManager.VideoCancel", s.Output);
        Assert.Equal("Time up! Watch a video for 15 more seconds?", s.Texts()["videoOffer"]);
        Assert.Equal(0f, s.Get("UnityEngine.Time.timeScale"));
        s.Play("call BtnAct_AdsRelated.Call_RewardVideo 2\nwait 1");
        Assert.False(s.Texts().ContainsKey("videoOffer"));
        Assert.Equal("0:13", s.Texts()["time"]);
        // Once the added time also runs out, cancelling the offer fails the level without the
        // crash mark.
        s.Play("wait 15\ncall GameManager.VideoCancel\nwait 1");
        Assert.Equal("gameFailed", s.Get("GameManager._gameState").ToString());
        Assert.Equal(false, s.Get("GameManager._manager._levelFail.crashed.enabled"));
        Assert.Equal(0f, (float)Session.Get(s.Find("LevelFailPanel"), "transform.position.y"));
    }

    [Fact]
    public void RadarSortsTargetsIntoNearAndFar()
    {
        Session s = Fly(3, "click InfoOk\nwait 1");
        // The radar's far list starts with 2 targets, and after five seconds one of them has moved
        // to near. The arrow component's two lists hold 25 entries at both checks.
        Assert.Equal(2, Count(s, "RadarDisplay._instance.targetFar"));
        object arrows = Session.Get(s.Find("TextureRotation"), "transform.gameObject.components.1");
        Assert.Equal(25, ((System.Collections.ICollection)Session.Get(arrows, "targetNear")).Count);
        s.Play("wait 5");
        Assert.Equal(1, Count(s, "RadarDisplay._instance.targetNear"));
        Assert.Equal(1, Count(s, "RadarDisplay._instance.targetFar"));
        Assert.Equal(25, ((System.Collections.ICollection)Session.Get(arrows, "targetFar")).Count);
        Assert.DoesNotContain("Exception", s.Output);
    }

    [Fact]
    public void OnThePhoneAdsAreAskedTiltSteersAndTouchSwipes()
    {
        // Holding Level02, then Level01, for half a second each and releasing leaves the level
        // page at 2. Two prevLev clicks go back before Level06 is chosen.
        Session s = Session.Veteran(true);
        s.Play("wait 2\nclick menu start\nwait 1\nclick Play\nwait 3\npress Level02 0.5\npress Level01 0.5\nrelease\nwait 2");
        Assert.Equal(2, s.Get("LevelSelctions._instance.currentLevelsPgae"));
        s.Play("click prevLev\nclick prevLev\nwait 1\nclick Level06\nclick Accept\nwait 2\nclick InfoOk\naxis 1 0.5\nwait 2");
        Assert.Equal(1f, s.Get("FlightsWingsController.horizontal"));
        Assert.True(Number(s, "GameManager._manager._currentFlightGameObject.transform.position.x") > 1);
        s.Play("key Escape\nclick ExitYes\nwait 4");
        // Ad requests are logged per page and level: the menu, level 6 in game, and the fail page
        // after Escape and ExitYes.
        Assert.Contains("Ads: page Menu level", s.Output);
        Assert.Contains("Ads: page InGame level 6", s.Output);
        Assert.Contains("Ads: page LevelFail level 6", s.Output);
    }

    /// <summary>
    /// Reads the size of whatever collection a path reaches, such as the radar's near and far
    /// lists.
    /// </summary>
    static int Count(Session s, string path) { return ((System.Collections.ICollection)s.Get(path)).Count; }

    [Fact]
    public void SceneEffectsFollowTheFlightAndTheMenu()
    {
        Session menu = new Session();
        menu.Play("wait 2");
        Assert.Contains("CAlled", menu.Output);
        Assert.Contains("Success Prefined", menu.Output);
        // Within two seconds of the menu, the clouds, the windmill and the sea texture offset have
        // all moved off zero.
        Assert.NotEqual(0f, (float)Session.Get(menu.Find("Clouds"), "transform.position.x"));
        Assert.NotEqual(0f, (float)Session.Get(menu.Find("Windmill"), "transform.eulerAngles.y"));
        Assert.NotEqual(0f, (float)Session.Get(menu.Find("Sea"), "transform.gameObject.components.1.material.mainTextureOffset.x"));
        // Key D brings ExitPagePanel to y = 0 and key F sends it back to 1.
        menu.Play("key D\nwait 1");
        Assert.Equal(0f, (float)Session.Get(menu.Find("ExitPagePanel"), "transform.position.y"));
        menu.Play("key F\nwait 1");
        Assert.Equal(1f, (float)Session.Get(menu.Find("ExitPagePanel"), "transform.position.y"));

        Session s = Fly(6, "click InfoOk\npress throttle 0.5\naxis 0.5 0\nwait 1");
        // The speed on the flight's child 7 must equal 600 + 500 × sliderVal within 1. For
        // example, a sliderVal of 0.5 would need 850.
        Assert.Equal(600 + 500 * Number(s, "StaticVariables.sliderVal"), Number(s, "GameManager._manager._currentFlightGameObject.transform.children.7.gameObject.components.1.speed"), 1);
        Assert.Equal(0.5f, s.Get("FlightsWingsController.horizontal"));
        Assert.Equal(2, s.Count("Bullet"));
        // After release, key L drops sliderVal to 0.01 or less, and six seconds later both bullets
        // are gone.
        s.Play("release\nkey L\nwait 0.5");
        Assert.True(Number(s, "StaticVariables.sliderVal") <= 0.01f);
        s.Play("wait 6");
        Assert.Equal(0, s.Count("Bullet"));
        s = Fly(3, "click InfoOk\nwait 6");
        Assert.True((float)Session.Get(s.Find("Marker"), "transform.localScale.x") < 15);
        Assert.Equal(180f, (float)Session.Get(s.Find("DropPoint"), "transform.eulerAngles.y"), 0);
    }
}
