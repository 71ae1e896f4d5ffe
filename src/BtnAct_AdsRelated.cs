/*
 * Button handlers that forward UI taps to sign-in, sharing, feedback, purchases and reward videos
 * through other singletons. myScript points to the instance whose Awake ran last.
 */
using UnityEngine;
#region
using Prime31;
#endregion
public class BtnAct_AdsRelated : MonoBehaviour
{

    public static BtnAct_AdsRelated myScript;
    void Awake()
    {
        myScript = this;
    }
    // Use this for initialization
    void Start()
    {
      
    }
     
    // Update is called once per frame
    void Update()
    {
    
    }
    public void Call_Authenticate()
    {
        if (PlayGameServices.isSignedIn())
        {
            GameConfigs2015.ShowAchievementsOnSignIn = false;
            PlayGameServices.signOut();
        }
        else
        {
            // Unlike AdsManager.Authenticate, a sign-in started here sets the achievements flag to
            // true.
            GameConfigs2015.ShowAchievementsOnSignIn = true;
            PlayGameServices.authenticate();
        }
    }
    public void Call_Share()
    {
        gameConfigs.mee.ShareNativePopup(gameConfigs.mee.shareIconLink, gameConfigs.mee.gameName, "Best Flight Simulation Game Ever");
    }
    public void Call_MoreGames() 
    {
        GameConfigs2015.moreGames();
        print("MG Here"); 
    }
    public void Call_Like() 
    {
            Application.OpenURL("https://social.example/studio-page/");

        print("Like Here"); 
    }
    public void Call_FbShare()
    {
            FBLoginButton.Obj.extClick("shareOnly");

            print("Fb Share Here"); 
    }
    public void Call_Feedback() 
    {
        gameConfigs.mee.sendGmailFeebBack("Feedback Flight Simulator 2016",string.Empty); 
        print("Feed Back Here");
    }
    public void Call_AchShow()
    {
    }
    public void Call_LbShow()
    {
    }
    public void Call_Promo() 
    {
    }

    public void Puchase_Check(int Count)
    {
        // Count indexes InAppPurchaseManager.allSkus, so an index outside the array throws before
        // any purchase starts.
        GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[Count]);
    }

    public void Call_FBWithOutId()
    {
        FB.Login("public_profile,email", null);
    }

    public void Call_RewardVideo(int Count)
    {
        // The type must be set before the video is shown, because CheckRewards reads it only after
        // the video, when the app resumes.
        GoogleMobileAdsDemoScript.myScript.SelectedRewardVideoType = Count;
        GoogleMobileAdsDemoScript.myScript.ShowRewardBasedVideo();
    }

}
