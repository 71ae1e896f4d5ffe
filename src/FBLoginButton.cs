/*
 * Facebook button that, when tapped or called through extClick, waits briefly and then queues work
 * for after login or acts directly, depending on its flags. When the player is not logged in,
 * AfterClick sets the FBMainMenu flags that match IsShare, IsAskForLives and
 * ShowFriendsOnLoggedIn, then raises LoginEvent. When the player is logged in, it shares or
 * invites instead. The label follows login state through FBMainMenu.LoggedInEvent, which is
 * subscribed while the object is enabled.
 */
using UnityEngine;

public class FBLoginButton : MonoBehaviour {

	public TextMesh					LoginText;
	public GameObject[]				RefBtn;
	public bool                     IsAskForLives = false;
	public bool						IsShare=false;
    
    public bool                     IsBeatShare = false;
    public bool                     IsFactShare = false;

	public bool						ShouldBeActive = false;
	public bool						InviteFbShare = false;
	public bool						InviteOnly=false;
	public bool						ShowFriendsOnLoggedIn = false;
	public delegate void			Login();
	public static	event			Login LoginEvent;
	
	public static FBLoginButton     Obj;
	
	void Awake()
	{
		Obj = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		LoggedInEventHandler(FB.IsLoggedIn);
	}
    void openLvlselection()
    {
        if (PlusButtonsAPIExample.mee)
        { PlusButtonsAPIExample.mee.HideButtons(); }
    }     
	public void extClick(string action="aa")
	{
		// Any other action value does nothing. IsShare stays true afterward, so later taps also
		// take the share branches.
		if(action=="shareOnly")
		{
			
			Debug.Log("Share Only");
			IsShare=true;
			Invoke("AfterClick",0.25f);
		}
	}

	void AfterClick(){
		Debug.Log("Share Only --- " );

		// Clicks are ignored entirely while an FBMainMenu popup is open.
		if(FBMainMenu.IsFBPopupOpened) return;
		Debug.Log(" fb : "+FB.IsLoggedIn);
		if(!FB.IsLoggedIn)
		{

			if(IsShare)
			{
				Debug.Log("isShre -- " );
				FBMainMenu.IsShareOnLoggedIn=true;
			}
            if (IsAskForLives)
			{
				FBMainMenu.OpenPopupOnLoggedIn = true;
			}
			if(ShowFriendsOnLoggedIn)
			{
				FBMainMenu.ShoouldShowScores = true;
			
			}
			
			if(LoginEvent!=null)
			{
				LoginEvent.Invoke();
			}
			
		}
        else if (IsAskForLives)
		{
			if(FBMainMenu.IsFBPopupOpened) return;
		}
		else if(IsShare)
		{
			if(!InviteFbShare)
			{
				if(IsBeatShare==false && IsFactShare==false)
				{
					Debug.Log("lshare");
					FBMainMenu.Instance.ShareLevelComplete();
				}
				Debug.Log("sharing..");
			}
			else
			{
				Debug.Log("invitesharing..");
				FBMainMenu.Instance.InviteShare();
			}
		}
		else
		{
			
			if(!InviteOnly)
			{
			LoginEvent.Invoke();
			}
		}
	
	
	}
	
	void OnMouseDown()
	{
		if(!gameConfigs.IsSubscribePopupOpened)
		{	
			iTween.PunchScale(gameObject,iTween.Hash("x",0.2,"y",0.2,"time",0.5));
			// The delay lets the 0.5-second punch-scale animation play before the click is
			// handled.
			Invoke("AfterClick",0.5f);
		}
	}
	
	void OnEnable()
	{
			FBMainMenu.LoggedInEvent += LoggedInEventHandler;
	}
	
	void OnDisable()
	{
		FBMainMenu.LoggedInEvent -= LoggedInEventHandler;
	}
	
	void OnDestroy()
	{
		FBMainMenu.LoggedInEvent -= LoggedInEventHandler;
	}
	
	void LoggedInEventHandler(bool isLoggedIn)
	{
		if(!LoginText)
        {
            return;

        }
		// Label rules: ask-for-lives buttons always read Get Lives, and share buttons read Share
		// It when logged in. All other buttons switch between Connect and Disconnect.
		if (isLoggedIn)
        {
			if(IsAskForLives)
			{
				LoginText.text = "Get Lives";
			}
			else if(IsShare)
			{
			    LoginText.text = "Share It";			
			}
			else
			{
				LoginText.text = "Disconnect";	
			}
			// After login, buttons without ShouldBeActive hide themselves. The exception is the
			// Menu scene when RefBtn has entries.
			if(gameObject.activeInHierarchy && !ShouldBeActive)
			{
				if(RefBtn.Length>0 && Application.loadedLevelName=="Menu")
				{}
				else
					gameObject.SetActive(false);
				
			}
        }
        else
        {
            if (!IsShare)
            {if(!IsAskForLives) 
			LoginText.text = "Connect";}
			if(IsAskForLives)
			{
				LoginText.text = "Get Lives";
			}
        }
	}
}
