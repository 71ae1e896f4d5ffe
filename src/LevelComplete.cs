/*
 * Scores a finished level and saves progress. Start loads the 25 per-level star counts from the
 * underscore-separated StaticVariables.achivedStars. CallAllAnimatins computes the stars and
 * score, shows them and adds the score to the saved total. It then updates the level's best stars
 * and the unlock count through SetLevelStars, plays star particles, posts the leaderboard score
 * and reports the level to Achivements.
 */
using UnityEngine;
using System.Collections;

public class LevelComplete : MonoBehaviour
{
    int[] allStars = new int[25];
    public GUITexture[] stars;
    public int gotStars;
    public GameObject particleCamera;
    public GameObject[] particles;
	// Use this for initialization
    void Start()
    {
        // One star is always earned for finishing the level.
        gotStars = 1;
       
       
        GetAllStars();
    }

    void GetAllStars()
    {
        // With no stored string, every count stays 0, so this level counts as never completed.
        if (StaticVariables.achivedStars != null)
        {
            // The saved string ends with an underscore, so Split gives 26 parts with an empty last
            // one; only the first 25 are parsed.
            string[] starcount = StaticVariables.achivedStars.Split('_');
            for (int i = 0; i < 25; i++)
            {
                allStars[i] = int.Parse(starcount[i]);
            }
        }
    }

    /// <summary>
    /// Stars: 1, plus 1 if starsScore is above 0 or a Level4 level is active, plus 1 without a
    /// retry, giving 1 to 3. Score is levelScore plus starsScore, plus half of levelScore (integer
    /// division) without a retry. For example, 1000 and 200 with no retry give 3 stars and 1700.
    /// </summary>
    public void CallAllAnimatins()
    {
        if (GameManager._manager.starsScore>0 || GameManager._manager._level4!=null)
        {
            gotStars++;
        }
        if (!StaticVariables.retryused)
        {
            gotStars++;
        }
        particleCamera.SetActive(true);
        for (int i = 1; i <= 3; i++)
        {
            if (i <= gotStars)
            {

                stars[i - 1].GetComponent<GUITexture>().enabled = true;

            }
            else
            {
                stars[i - 1].GetComponent<GUITexture>().enabled = false;
            }
        }
        int score =  GameManager._manager.levelScore + GameManager._manager.starsScore;
        if (!StaticVariables.retryused)
        {
            score += GameManager._manager.levelScore / 2;
        }
        UIManager._uiManager.levelScoreVal.text = score.ToString();
        StaticVariables.totalScore += score;
        PlayerPrefs.SetInt("TotalScore", StaticVariables.totalScore);
        SetLevelStars();
        StartCoroutine("After");
        AdsManager.mee.PushLeaderBoardScore(StaticVariables.totalScore);
        Achivements._instance.OnLevelComplete(StaticVariables.selectedLevel);
    }
    IEnumerator After()
    {
        // Enables one particle per earned star, 0.3 s apart, skipping null entries.
        for (int i = 0; i < gotStars; i++)
        {
            yield return new WaitForSeconds(0.3f);
            if (particles[i] != null)
            {
                particles[i].SetActive(true);
            }
        }
        Debug.Log("GotStarsAfter" + gotStars);
        Invoke("After1",3f);
    }
    void After1()
    {
    }
    IEnumerator SetText(int number)
    {
        for (int i = 0; i < number; i++)
        {
            yield return new WaitForSeconds(0.02f);
            UIManager._uiManager.levelScoreVal.text = number.ToString();
        }
    }
    void SetLevelStars()
    {
        // selectedLevel is 1-based. A zero entry means no earlier completion, so only the first
        // completion unlocks another level, capped at 25.
        if (allStars[StaticVariables.selectedLevel - 1] == 0)
        {

            if (StaticVariables.unlockedLevels < 25)
            {
                StaticVariables.unlockedLevels++;
            }
            Debug.Log("UnlockedLevelsCount" + StaticVariables.unlockedLevels);
            PlayerPrefs.SetInt("UnlockedLevels", StaticVariables.unlockedLevels);
        }
        // Keeps the best result, so a 1-star replay of a 3-star level leaves 3.
        if (allStars[StaticVariables.selectedLevel - 1] < gotStars)
        {
            allStars[StaticVariables.selectedLevel - 1] = gotStars;
        }


        // The total is recomputed from all 25 entries rather than adjusted, so it cannot drift.
        int totalcount = 0;
        for (int i = 0; i < 25; i++)
        {
            totalcount = totalcount + allStars[i];
        }
        StaticVariables.totalStars = totalcount;
        PlayerPrefs.SetInt("TotalStars", StaticVariables.totalStars);

        // Rebuilds the string in the format GetAllStars reads, such as 3_0_0_..._0_ with 25
        // values.
        string temp = string.Empty;

        for (int i = 0; i < 25; i++)
        {
            temp += allStars[i].ToString()+"_";
        }
        StaticVariables.achivedStars = temp;
        PlayerPrefs.SetString("AchivedStars", StaticVariables.achivedStars);



    }
}
