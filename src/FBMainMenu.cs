using UnityEngine;

/// <summary>
/// The game's Facebook menu: logs in when a login button asks (FBLoginButton.LoginEvent), tells
/// the buttons the answer through LoggedInEvent, and shares once logged in. The flags tell what
/// to do once a login has finished.
/// </summary>
public class FBMainMenu : MonoBehaviour
{
    public static bool IsFBPopupOpened, IsShareOnLoggedIn, OpenPopupOnLoggedIn, ShoouldShowScores;
    public static FBMainMenu Instance;
    public delegate void LoggedIn(bool isLoggedIn);
    public static event LoggedIn LoggedInEvent;

    void Awake()
    {
        Instance = this;
    }

    void OnEnable()
    {
        FBLoginButton.LoginEvent += Login;
    }

    void OnDisable()
    {
        FBLoginButton.LoginEvent -= Login;
    }

    void Login()
    {
        FB.Login("public_profile,email", AfterLogin);
    }

    void AfterLogin(string result)
    {
        if (LoggedInEvent != null)
        {
            LoggedInEvent(FB.IsLoggedIn);
        }
    }

    public void ShareLevelComplete()
    {
        FB.Feed(gameConfigs.mee.shareIconLink, gameConfigs.mee.gameName, "Level " + StaticVariables.selectedLevel + " complete");
    }

    public void InviteShare()
    {
        FB.AppRequest(gameConfigs.mee.description);
    }
}
