// Stand-in for the Google Play Games plug-in (Prime31 PlayGameServices, GPGManager, GooglePlayGames)
// and the Facebook SDK (FB): no account is reachable, so sign-in and login always fail.
using System;
using UnityEngine;

namespace Prime31
{
    public static class PlayGameServices
    {
        public static bool isSignedIn() { return false; }

        public static void authenticate()
        {
            Debug.Log("PlayGameServices: authenticate failed: no account");
            GPGManager.RaiseAuthenticationFailed("no Google Play account on this device");
        }

        public static void signOut() { Debug.Log("PlayGameServices: signOut (not signed in)"); }
        public static void submitScore(string leaderboardId, long score, string tag) { Debug.Log("PlayGameServices: submitScore " + leaderboardId + " " + score); }
        public static void showAchievements() { Debug.Log("PlayGameServices: showAchievements"); }
        public static void showLeaderboard(string id) { Debug.Log("PlayGameServices: showLeaderboard " + id); }
        public static void unlockAchievement(string id, bool showsCompletionNotification) { Debug.Log("PlayGameServices: unlockAchievement " + id); }
    }

    /// <summary>The sign-in events; only PlayGameServices raises them.</summary>
    public static class GPGManager
    {
        public static event Action<string> authenticationSucceededEvent;
        public static event Action<string> authenticationFailedEvent;
        public static event Action userSignedOutEvent;

        internal static void RaiseAuthenticationFailed(string reason) { authenticationFailedEvent?.Invoke(reason); }
    }
}

// A namespace exists only if it holds a type; these keep the scripts' using lines valid.
namespace GooglePlayGames
{
    internal static class NamespaceMarker { }
}

namespace GooglePlayGames.BasicApi
{
    internal static class NamespaceMarker { }
}

public static class FB
{
    public static bool IsLoggedIn { get { return false; } }

    public static void Login(string scope, Action<string> callback)
    {
        Debug.Log("FB: login (" + scope + ") refused: no Facebook account");
        if (callback != null) callback("login refused: no Facebook account");
    }

    public static void Feed(string link, string linkName, string linkDescription) { Debug.Log("FB: feed " + linkName + ": " + linkDescription + " " + link); }
    public static void AppRequest(string message) { Debug.Log("FB: app request: " + message); }
}
