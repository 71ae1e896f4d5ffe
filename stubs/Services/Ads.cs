// Stand-in for the ad and config SDKs (Unity Ads, Vungle, and the gameConfigs/GameConfigs2015 config and
// ads plug-in): an ad is always ready, and showing one pauses the application until the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public class ShowOptions { }

    public static class Advertisement
    {
        public static bool IsReady(string zone) { return true; }

        public static void Show(string zone, ShowOptions options)
        {
            Debug.Log("Ad: " + zone);
            Engine.PauseForAd();
        }
    }
}

public static class Vungle
{
    public static void init(string appId, string a, string b) { Debug.Log("Vungle: init " + appId); }
    public static bool isAdvertAvailable() { return true; }

    public static void playAdWithOptions(Dictionary<string, object> options)
    {
        Debug.Log("Ad: Vungle (" + string.Join(", ", options.Keys) + ")");
        Engine.PauseForAd();
    }
}

/// <summary>The config and ads plug-in; the scene holds one, reached through mee.</summary>
public class gameConfigs : MonoBehaviour
{
    public static gameConfigs mee;
    public static string MENU_page = "Menu", INGAME_page = "InGame", LEVELCOMPLETE_page = "LevelComplete", LEVELFAIL_page = "LevelFail";
    public static string NoAdsDone = "NoAdsDone";
    public static float LcAdDelay = 2, LfAdDelay = 2;
    public static bool needAdRotationVungle = true, IsSubscribePopupOpened, ShowAchievementsOnSignIn, ShowLeaderBoardsOnSignIn;
    /// <summary>Empty: the game uses its own rate text.</summary>
    public static string Rate_text = "";
    public static List<int> RateLevels_ex = new List<int> { 2, 5, 10, 15, 20 };

    public string shareIconLink = "https://example.com/icon.png";
    public string gameName = "The game";
    public string description = "Fly planes through missions over the city and the sea.";

    void Awake() { mee = this; }

    public void runActions(string page, int level) { Debug.Log("Ads: page " + page + " level " + level); }
    public void loadAdmobForMenu() { Debug.Log("Ads: load menu banner"); }
    public void jarToast(string text) { Debug.Log("Toast: " + text); }
    public void ShareNativePopup(string link, string title, string text) { Debug.Log("Share: " + title + ": " + text + " " + link); }

    public void sendGmailFeebBack(string subject, string body)
    {
        string url = "mailto:feedback@example.com?subject=" + Uri.EscapeDataString(subject);
        if (!string.IsNullOrEmpty(body)) url += "&body=" + Uri.EscapeDataString(body);
        Application.OpenURL(url);
    }

    public static void moreGames() { Application.OpenURL("https://example.com/store/more-games"); }
}

/// <summary>The same plug-in under its other name.</summary>
public class GameConfigs2015 : gameConfigs { }
