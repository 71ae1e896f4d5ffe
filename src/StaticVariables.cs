using UnityEngine;

/// <summary>
/// Game state shared by the scenes, and the names of the PlayerPrefs keys it is kept under.
/// </summary>
public class StaticVariables
{
    public static int selectedLevel = 1;
    public static int selectedFlight;
    public static int totalScore;
    public static int totalStars;
    public static int unlockedLevels;
    public static string unlockedFlights;
    public static string achivedStars;
    public static string[] buyCosts;
    public static string tutoShown;
    public static string ratePopUpAlreadyShown;
    public static string shareAlreadyDone;
    public static int totalcollectedStarsIngame;
    public static int currentLevelScore;
    public static float sliderVal;
    public static bool slidercanMove;
    public static float extraForce = 1;
    public static bool retryused;
    public static bool forMobile = Application.platform == RuntimePlatform.Android;
    public static bool cannotShowRatepopup;
    public static bool sidePopUpunlockLevelsShowing;
    public static bool sidePopUpunlockFlightsShowing;
    public static bool isDailyBonusAvaliable;
    /// <summary>
    /// Coins of each day of the daily bonus; the day count is 1-based against it.
    /// </summary>
    public static int[] dialyBonusVal = { 100, 200, 300, 400, 500, 750, 1000 };

    public static string Is_RateDone = "Is_RateDone";
    public static string Is_RateRand = "Is_RateRand";
    public static string _dailyBonusClaimed = "_dailyBonusClaimed";
    public static string _dailyBonusDaysCount = "_dailyBonusDaysCount";
    public static string _dailyBonusLastDay = "_dailyBonusLastDay";
}
