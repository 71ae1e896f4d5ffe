/*
 * Loads saved progress into StaticVariables each time the component is enabled. On the first run,
 * found by the missing HasValuesGotSet key, it writes defaults first. It also refreshes the cached
 * store prices and advances the daily bonus on a new day. MenuManager reads the bonus claim flag
 * to show or hide its button.
 */
using UnityEngine;

public class UnlockSetter : MonoBehaviour
{
    private void OnEnable()
    {
        // Defaults: only the first of ten flights unlocked, zero stars for all 25 levels, and
        // tutorial and rate prompt not yet shown; the marker key is written last.
        if (!PlayerPrefs.HasKey("HasValuesGotSet"))
        {
            PlayerPrefs.SetString("UnlockedFlights", "1_0_0_0_0_0_0_0_0_0_");
            PlayerPrefs.SetString("AchivedStars", "0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_");
            PlayerPrefs.SetInt("TotalScore", 0);
            PlayerPrefs.SetInt("TotalStars", 0);
            PlayerPrefs.SetInt("UnlockedLevels", 0);
            PlayerPrefs.SetString("TutorialShown", "false");
            PlayerPrefs.SetString("RatePopUpShown", "false");
            PlayerPrefs.SetInt("LastSelectedFlight", 0);
            PlayerPrefs.SetInt("TotalstarsCollectedInGame", 0);
            PlayerPrefs.SetString("ShareAlreadyDone", "false");
            PlayerPrefs.SetString("HasValuesGotSet", "true");
        }
        StaticVariables.unlockedFlights = PlayerPrefs.GetString("UnlockedFlights");
        StaticVariables.totalScore = PlayerPrefs.GetInt("TotalScore");
        StaticVariables.totalStars = PlayerPrefs.GetInt("TotalStars");
        StaticVariables.achivedStars = PlayerPrefs.GetString("AchivedStars");
        StaticVariables.unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
        StaticVariables.tutoShown = PlayerPrefs.GetString("TutorialShown");
        StaticVariables.ratePopUpAlreadyShown = PlayerPrefs.GetString("RatePopUpShown");
        StaticVariables.selectedFlight = PlayerPrefs.GetInt("LastSelectedFlight");
        StaticVariables.totalcollectedStarsIngame = PlayerPrefs.GetInt("TotalstarsCollectedInGame");
        StaticVariables.shareAlreadyDone = PlayerPrefs.GetString("ShareAlreadyDone");
        if (StaticVariables.buyCosts == null)
        {
            StaticVariables.buyCosts = new string[10];
        }
        // Fills the first 7 of the 10 buyCosts slots; a SKU with no saved price reads as "Buy".
        for (int i = 0; i < 7; i++)
        {
            StaticVariables.buyCosts[i] = PlayerPrefs.GetString(InAppPurchaseManager.allSkus[i], "Buy");
        }
        // The first menu of a day moves the daily bonus on: the day after counts up and wraps at
        // the length of dialyBonusVal, a longer gap starts again at day 1.
        string today = System.DateTime.Today.ToString("yyyy-MM-dd");
        string lastDay = PlayerPrefs.GetString(StaticVariables._dailyBonusLastDay);
        if (lastDay != today)
        {
            int days = PlayerPrefs.GetInt(StaticVariables._dailyBonusDaysCount);
            bool nextDay = lastDay == System.DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
            // With 7 entries in dialyBonusVal, day 3 seen yesterday becomes 4 and day 7 wraps to 7
            // % 7 + 1 = 1; a missing count reads as 0, which also gives 1.
            PlayerPrefs.SetInt(StaticVariables._dailyBonusDaysCount, nextDay ? days % StaticVariables.dialyBonusVal.Length + 1 : 1);
            // A new day clears the claim flag, so the bonus is available again.
            PlayerPrefs.SetInt(StaticVariables._dailyBonusClaimed, 0);
            PlayerPrefs.SetString(StaticVariables._dailyBonusLastDay, today);
        }
        StaticVariables.isDailyBonusAvaliable = PlayerPrefs.GetInt(StaticVariables._dailyBonusClaimed) == 0;
    }
}
