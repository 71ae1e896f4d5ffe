// Stand-in for small plug-ins: Google Analytics (Analytics.gua), the native dialogs (MNUseExample),
// the Google+ buttons (PlusButtonsAPIExample) and PlayerPrefsX's arrays in PlayerPrefs.
using System;
using System.Globalization;
using UnityEngine;

public class Analytics
{
    public static Analytics gua = new Analytics();

    public void sendEventHit(string category, string action, string label, int value) { Debug.Log("Analytics: " + category + " " + action); }
}

/// <summary>Native dialogs: no one answers them, so they only log.</summary>
public class MNUseExample : MonoBehaviour
{
    public static MNUseExample myScript;

    void Awake() { myScript = this; }

    public void ShowRatePopUp1(string title, string message) { Debug.Log("Dialog (rate): " + title + ": " + message); }
    public void ShowUnLockLevelsPopUp(string title, string message) { Debug.Log("Dialog (unlock levels): " + title + ": " + message); }
    public void ShowUnLockCharPopUp(string title, string message) { Debug.Log("Dialog (unlock flights): " + title + ": " + message); }
}

public class PlusButtonsAPIExample : MonoBehaviour
{
    public static PlusButtonsAPIExample mee;

    void Awake() { mee = this; }

    public void HideButtons() { Debug.Log("Google+: hide buttons"); }
}

/// <summary>Arrays kept in PlayerPrefs as one joined string.</summary>
public static class PlayerPrefsX
{
    public static void SetStringArray(string key, string[] values) { PlayerPrefs.SetString(key, string.Join("|", values)); }

    public static void SetIntArray(string key, int[] values)
    {
        PlayerPrefs.SetString(key, string.Join(",", Array.ConvertAll(values, v => v.ToString(CultureInfo.InvariantCulture))));
    }

    public static int[] GetIntArray(string key)
    {
        string s = PlayerPrefs.GetString(key);
        if (s == "") return new int[0];
        return Array.ConvertAll(s.Split(','), p => int.Parse(p, CultureInfo.InvariantCulture));
    }
}
