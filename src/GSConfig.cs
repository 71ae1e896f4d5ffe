/*
 * Holds static leaderboard and achievement ID strings, three int tables, a sign-in flag and a
 * collected-object count array that other code can read or write. On Start it loads the counts
 * saved under "objCollectedCount" through PlayerPrefsX, or stores the default array if nothing is
 * saved; the two event handlers set the flag.
 */
using UnityEngine;
public class GSConfig : MonoBehaviour
{
    private static GSConfig obj;
    public static string LeaderBoardID = "LEADERBOARD_ID_PLACEHOLDER";
    public static string ACH_1 = "ACHIEVEMENT_1_ID_PLACEHOLDER";
    public static string ACH_2 = "ACHIEVEMENT_2_ID_PLACEHOLDER";
    public static string ACH_3 = "ACHIEVEMENT_3_ID_PLACEHOLDER";
    public static string ACH_4 = "ACHIEVEMENT_4_ID_PLACEHOLDER";
    public static string ACH_5 = "ACHIEVEMENT_5_ID_PLACEHOLDER";
    public static string ACH_6 = "ACHIEVEMENT_6_ID_PLACEHOLDER";
    public static string ACH_7 = "ACHIEVEMENT_7_ID_PLACEHOLDER";
    public static string ACH_8 = "ACHIEVEMENT_8_ID_PLACEHOLDER";
    public static string ACH_9 = "ACHIEVEMENT_9_ID_PLACEHOLDER";
    public static string ACH_10 = "ACHIEVEMENT_10_ID_PLACEHOLDER";
    public static bool isSignG = false;
    /// <summary>
    /// Starts as 18 zeros; Start may replace it with the saved array, whose length need not be 18.
    /// </summary>
    public static int[] objCollectList = new int[18];

    public static int[] UnlockAchievementLevel = new int[10] { 5, 10, 20, 40, 50, 75, 90, 101, 125, 150 };
    public static int[] UnlockAchievementPowerups = new int[5] { 50, 75, 50, 5, 75 };
    public static int[] UnlockAchievementUseBoosters = new int[5] { 1, 3, 4,1 , 4 };
   
    void Awake()
    {
        // Keeps the most recent instance in a private static field.
        obj = this;
    }
    void Start()
    {
        Debug.Log("------- GSCOnfig start::"+objCollectList.Length);
		print("------- GSCOnfig start 11::"+objCollectList.Length);
        // An empty saved array counts as no data, so the 18 default zeros are written instead.
        if(PlayerPrefsX.GetIntArray("objCollectedCount").Length > 0)
        {
            Debug.Log("--GSConfig already have data");
            objCollectList = PlayerPrefsX.GetIntArray("objCollectedCount");
        }
        else
        {
            Debug.Log("--GSConfig don't have data");
            PlayerPrefsX.SetIntArray("objCollectedCount", objCollectList);
        }
        print("------- GSCOnfig start 22::" + objCollectList.Length);
    }
    void Update()
    {

    }

    void OnDisable()
    {

    }
  
    void authenticationSucceededEvent(string param)
    {
        
        isSignG = true;
    }

    void HandleAuthenticationFailedEvent(string param)
    {
        Debug.Log("Sign in failed GPG");
        isSignG = false;
    }
   

 
    public static void checkResqueAndBlockersAchievements()
    {
       
    }
     
}
