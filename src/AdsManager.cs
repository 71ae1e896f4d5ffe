/*
 * Routes ad requests from game screens to a shared gameConfigs instance, and wraps Play Games
 * sign-in, achievements and leaderboards. The ad methods act only on Android. Each one stores the
 * current level in LevelCount. The menu and in-game ads then call gameConfigs.mee.runActions with
 * a page constant right away. The level-complete and level-fail ads instead schedule a named
 * callback with Invoke, so they run after a configured delay.
 */
using UnityEngine;
using UnityEngine.Advertisements;
#region
using Prime31;
#endregion
public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Level handed to runActions. Each ad method writes it, and the delayed callbacks read it when
    /// they fire, so they use the value from the latest call before that moment.
    /// </summary>
    int LevelCount;
    static  public AdsManager	mee;
    void Awake()
    {
        mee = this;
    }
    void Start()
    {
    
    }
    void Update()
    {
        
    }
    #region Menu 
    public void MenuAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            LevelCount = CurrentLevel;
            // Unity's object bool check: the call is skipped when no gameConfigs is assigned or it
            // has been destroyed.
            if (gameConfigs.mee)
            { gameConfigs.mee.runActions(gameConfigs.MENU_page, CurrentLevel); }
        }
    }
    #endregion
    #region INGAME
    public void IngameAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            LevelCount = CurrentLevel;
            if (gameConfigs.mee)
            { gameConfigs.mee.runActions(gameConfigs.INGAME_page, CurrentLevel); }
            PlusButtonsAPIExample.mee.HideButtons();
        }
    }
    #endregion
	#region LEVELCOMPLETE
	public  void LevelCompAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            LevelCount = CurrentLevel;
            // The delay is one second longer than LcAdDelay, so 2 gives 3 seconds. Invoke finds
            // LC_WITH_DELAY by its string name, so renaming that method stops the call without a
            // compile error.
            Invoke("LC_WITH_DELAY", gameConfigs.LcAdDelay + 1f);
        }
        
    }
    #endregion
    #region LEVELFAIL
    public  void LevelFailAd(int CurrentLevel)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            LevelCount = CurrentLevel;
            // Same scheme as LevelCompAd, using LfAdDelay plus one second and LF_WITH_DELAY.
            Invoke("LF_WITH_DELAY", gameConfigs.LfAdDelay + 1f);
        }
        
    }
    #endregion
    public void LC_WITH_DELAY()
    {
        
        if (gameConfigs.mee) { gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, LevelCount); }
    }
    public void LF_WITH_DELAY()
    {
        
        if (gameConfigs.mee) { gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page, LevelCount); }
    }
    public void PushLeaderBoardScore(long score)
    {
        PlayGameServices.submitScore(GSConfig.LeaderBoardID, score, string.Empty);
    }

    #region GAMESERVICE & ACHIVEMENTS
    public void Authenticate()
    {
        // Works as a toggle: signed-in players are signed out, and everyone else starts sign-in.
        if (PlayGameServices.isSignedIn())
        {
            GameConfigs2015.ShowAchievementsOnSignIn = false;
            PlayGameServices.signOut();
        }
        else
        {
            GameConfigs2015.ShowAchievementsOnSignIn = false;
            PlayGameServices.authenticate();
        }
    }
    public void ShowAchievements()
    {
        if (PlayGameServices.isSignedIn())
        {
            GameConfigs2015.ShowAchievementsOnSignIn = false;
            PlayGameServices.showAchievements();
        }
        else
        {
            // When the player is not signed in, the flag records that achievements were asked for,
            // and sign-in starts instead of showing them.
            GameConfigs2015.ShowAchievementsOnSignIn = true;
            PlayGameServices.authenticate();
        }
    }
    public void ShowLeaderBoard()
    {
        if (PlayGameServices.isSignedIn())
        {
            GameConfigs2015.ShowLeaderBoardsOnSignIn = false;
            PlayGameServices.showLeaderboard(GSConfig.LeaderBoardID);
        }
        else
        {
            GameConfigs2015.ShowLeaderBoardsOnSignIn = true;
            PlayGameServices.authenticate();
        }
    }
    public void loadAdmobNow()
    {
        gameConfigs.mee.loadAdmobForMenu();
    }
    #endregion
    public void UnlockAchivement(string accNumber)
    {
        PlayGameServices.unlockAchievement(accNumber, true);
    }
    public void rateMeURL()
    {
        Application.OpenURL("market://details?id=com.example.flightpilotsimulator2016");
    }
    public void HideGplus()
    {
        PlusButtonsAPIExample.mee.HideButtons();
    }

}
