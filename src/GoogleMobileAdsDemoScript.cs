/*
 * Shows rewarded videos from one of two networks and grants the reward when the app resumes.
 * rotationID picks the network for the next request. When the chosen ad is not ready,
 * IwantVideoNow marks a pending request, and Update retries it every frame. VideoOpened is set
 * whenever a video starts; on resume, OnApplicationPause clears it and calls CheckRewards, which
 * pays out according to SelectedRewardVideoType.
 */
using UnityEngine;
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;
using UnityEngine.Advertisements;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static GoogleMobileAdsDemoScript myScript;
    [HideInInspector]
    public  int SelectedRewardVideoType = 0; // 0->for coins, 1->for lock
    /// <summary>
    /// Trace: starting at 1 with a ready Unity ad, the video shows, and rotationID becomes 2 only
    /// if gameConfigs.needAdRotationVungle is set. The next request then tries Vungle and goes back
    /// to 1 whether or not that ad was available.
    /// </summary>
    public static int rotationID = 1; // 1->Unity Video Ad, 2->Vungel Video Ad
    public static string zoneId = "rewardedVideo";    
    public static bool IwantVideoNow = false;
    public static bool VideoOpened = false;
    void Start()
    {
        myScript = this;

        Vungle.init("YOUR_VUNGLE_APP_ID", "vungleTest", "vungleTest");
    }

    public void ShowRewardBasedVideo()
    {
        // Default options, passed unchanged to Advertisement.Show.
        ShowOptions options = new ShowOptions();
        if(rotationID == 1)
        {
            //Check for video avaialable...unity/vungle          
            if (Advertisement.IsReady(zoneId))
            {
                Advertisement.Show(zoneId, options);
                VideoOpened = true;
                if (gameConfigs.needAdRotationVungle)
                {
                    rotationID = 2;
                }
                IwantVideoNow = false;
            }
            else
            {
                gameConfigs.mee.jarToast("Video Not Ready yet, Loading now..!");
                // Update shows the ad once it becomes ready, so the player does not need to tap
                // again.
                IwantVideoNow = true;
            }
        }        
        else
        {               
            if (Vungle.isAdvertAvailable())
            {
                Dictionary<string, object> vungleOptions = new Dictionary<string, object>();
                vungleOptions["incentivized"] = true;
                Vungle.playAdWithOptions(vungleOptions);
                IwantVideoNow = false;
                VideoOpened = true;
                rotationID = 1;
            }
            else
            {
                IwantVideoNow = true;
                // Falling back to 1 means Update retries the pending request against the Unity ad
                // zone, not Vungle.
                rotationID = 1;
            }
        }
    }
    
    void Update()
    {        
        // Polls every frame, checking only the network that matches the current rotationID.
        if (rotationID == 1)
        {            
            if (IwantVideoNow && Advertisement.IsReady(zoneId))
            {
                print("VideoLoaded Unity received");
                ShowRewardBasedVideo();
                IwantVideoNow = false;
            }
        }
        else
        {            
            if(IwantVideoNow && Vungle.isAdvertAvailable())
            {
                print("VideoLoaded Vungle received");
                Dictionary<string, object> vungleOptions = new Dictionary<string, object>();
                vungleOptions["incentivized"] = true;
                Vungle.playAdWithOptions(vungleOptions);
                VideoOpened = true;
                IwantVideoNow = false;
            }
        }
    }
    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        VideoOpened = true;
        MonoBehaviour.print(
            "HandleRewardBasedVideoOpened event received");
    }

    void OnApplicationPause(bool IsPaused)
    {
        if (!IsPaused)
        {
            // The reward is granted on the first resume after a video opened. VideoOpened is
            // cleared first, so later resumes do not pay out again.
            if (VideoOpened)
            {
                VideoOpened = false;

                CheckRewards();
            }
        }
    }
    public void CheckRewards()
    {
            if (SelectedRewardVideoType == 0)
            {
                // Type 0 adds 500 coins and saves the new total under TotalScore immediately.
                StaticVariables.totalScore += 500;
                PlayerPrefs.SetInt("TotalScore", StaticVariables.totalScore);
                gameConfigs.mee.jarToast("Congratulations you got 500 Coins..");
            }
            if (SelectedRewardVideoType == 1 && VideoForUpgradeUnlock.myScript != null)
            {
                string videosLeft = VideoForUpgradeUnlock.myScript.WatchVideoSuccess();
                // WatchVideoSuccess returns the remaining count as text, and only "0" is treated
                // as an unlock.
                if (videosLeft == "0")
                {
                    gameConfigs.mee.jarToast("Congratulations Flight is Unlocked..! Play with more Flight..!");
                }
                else
                {
                    gameConfigs.mee.jarToast("Watch " + videosLeft + " more video's to Unlock the Flight");
                }
            }
            if (SelectedRewardVideoType == 2)
            {
                GameManager._manager.WatchVideoSuccess();

            }
    }

    public void VideoRewardedForcefully()
    {
        print("VideoRewarded Checking in PC");
        CheckRewards();
    }
    
}
