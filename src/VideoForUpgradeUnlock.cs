/*
 * Keeps a countdown in PlayerPrefs of the reward videos still needed to unlock a flight, and
 * updates its button text to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class VideoForUpgradeUnlock : MonoBehaviour {

    public static VideoForUpgradeUnlock myScript;
    public Text Text_5Video;
    public GameObject Btn_5Video;
    public static string videosKey = "videosWatched";
    void Awake()
    {
        myScript = this;
        // Seeds the counter at 5 only on the first run, so progress carries across sessions.
        if(!PlayerPrefs.HasKey(videosKey))
            PlayerPrefs.SetInt(videosKey, 5);
    }

    // Use this for initialization
    void Start ()
    {
        Set5VideoBtnText();
    }

    private void Set5VideoBtnText()
    {
        if (PlayerPrefs.GetInt(videosKey) > 0)
            Text_5Video.text = "Watch " + PlayerPrefs.GetInt(videosKey, 5) + " Videos to\nUnlock the Flight";
        else
            Btn_5Video.gameObject.SetActive(false);
    }


    public string WatchVideoSuccess()
    {
        Debug.Log("watchSuccess::");
        int count = PlayerPrefs.GetInt(videosKey, 5);
        count--;
        PlayerPrefs.SetInt(videosKey, count);
        Set5VideoBtnText();

        Debug.Log("Videos To watch:: " + PlayerPrefs.GetInt(videosKey, 5));
        // Example: with 1 left, count drops to 0, the flight unlocks, the button hides, and "0" is
        // returned.
        if (PlayerPrefs.GetInt(videosKey, 5) <= 0)
        {
            FlightSelection._instance.UnlockUpgradeForVideoSuccess();
            Btn_5Video.gameObject.SetActive(false);
        }
        return PlayerPrefs.GetInt(videosKey, 5) + string.Empty;
    }
}
