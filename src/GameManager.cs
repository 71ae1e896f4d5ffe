/*
 * Central singleton for a play session. It holds the current flight and the static flight and game
 * states, and routes win, fail, pause and store events into UI, sound, ads and analytics. Start
 * spawns the chosen flight, enables the selected level, places the flight at that level's start
 * and starts a countdown from the level's completing time. When the countdown ends, Update freezes
 * time and shows the video offer: WatchVideoSuccess grants 15 more seconds, while VideoCancel
 * keeps calling LeveFail. Whether the Is_NewGame pref exists selects intro screens or the regular
 * screens and ads.
 */
using UnityEngine;
using System.Collections;
public class GameManager : MonoBehaviour
{
	public static GameManager _manager;
    public  Flight _currentFlight;
	public GameObject _currentFlightGameObject;
    public static FlightState _flightState;
    public static GameState _gameState;
    public float distancefromEarth;
    public float flightSpeed;
	
	
	
    /// <summary>
    /// Indexed by the selected flight number and by the zero-based level index that SetFlight
    /// computes.
    /// </summary>
    public GameObject[] flights,flightsPrefab,flightPositions;
	
	public GameObject landingGearTrigger;
	public GameObject blastParticle;
    public GameObject smokeParticle,finishCamera;
	public GameObject flightParent;
	public GameObject ringCollectParticle;
	public GameObject starCollectParticle;
	public GameObject waterEffect;
	public GameObject boostCollectParticle;
	//===============================================
	int selectedFlight,selectedLevel;
	
	public bool startInAir;
	
	
	
	
	public Level1 _level1;
	public Level2 _level2;
	public Level3 _level3;
	public Level4 _level4;
	public Level5 _level5;
	public int number;
	public int number1;
	
	public LevelsManager _levelsManager;
	public LevelComplete _levelComplete;
	public LevelFail _levelFail;
	public int levelScore;
	
	
	
	
	public TutorialManager _tutoManager;
	public GameObject trailRendereObjs;
	
	public GameObject boxesPrefab;
	
	public GameObject levelInfoOnStart;
	public GameObject starParticlePos,ringParticlePos,boostParticelPos;
	
	void OnEnable()
	{
		// Only the first enabled instance becomes the shared manager.
		if (_manager == null) {
			_manager = this;
		}
	}
	
	void OnDisable ()
	{
		if (_manager != null) {
			_manager = null;
		}
	}
	
	public GameObject _soundManager;
	
	void Start () {
		// With no Is_NewGame pref yet, play is forced to level 1.
		if(!PlayerPrefs.HasKey(MyGamePrefs.Is_NewGame))
			StaticVariables.selectedLevel = 1;
		
		if(SoundsManager._soundManager == null)
			Instantiate(_soundManager);
		
		levelInfoOnStart.SetActive(false);
		UIManager._uiManager.ChangeLandingGearTexture();
		_tutoManager = GetComponent<TutorialManager>();
		_gameState = GameState.gamePlaying;
		starsScore = 0;
		
		SetFlight();
		levelScore = StaticVariables.currentLevelScore;
		SoundsManager._soundManager.PlaySound(SoundsManager._soundManager.playAreaSound);
		AudioSource.PlayClipAtPoint(SoundsManager._soundManager.voiceOnStart,Vector3.zero);
		// AfterStart freezes time after 0.8 s unless _level5 is assigned, and it shows the level
		// info unless tutoShown is "false".
		Invoke("AfterStart",0.8f);
		
		currentGameTime = Time.time;
		// SetFlight has made the level number an index from 0, clamped as it is for the levels.
		gameCompletingTime = _levelsManager.levelCompletingTimes[selectedLevel];
		
		GUIClickEvent._events._currentPage = pageState.gamePage;
		
		AdsManager.mee.IngameAd(StaticVariables.selectedLevel);
		Invoke("LoadAd",0.1f);
		
		// A per-level pref flag makes this analytics event go out only the first time each level
		// is started.
		if (PlayerPrefs.GetInt ("SC1LV" + StaticVariables.selectedLevel, 0) == 0) {
			Analytics.gua.sendEventHit("InGameUnique", "SC1LV"+StaticVariables.selectedLevel, null, -1);
			
			PlayerPrefs.SetInt ("SC1LV" + StaticVariables.selectedLevel, 1);
			Debug.Log("done tracking for SC1 level No="+StaticVariables.selectedLevel);
		}
		
	}
	void LoadAd(){
		if(!PlayerPrefs.HasKey(MyGamePrefs.Is_NewGame))
			AdsManager.mee.loadAdmobNow();
	}
	
	void AfterStart(){
		if(_level5 == null){
			if(StaticVariables.tutoShown != "false" ){
				levelInfoOnStart.SetActive(true);
			}
			Time.timeScale = 0;
		}		
	}
	
	void SetFlight() {
		selectedFlight = StaticVariables.selectedFlight;
		// The stored level number starts at 1; level 1 becomes index 0, and anything below that is
		// raised to 0 further down.
		selectedLevel = StaticVariables.selectedLevel-1;
	
		GameObject _thisFlight = Instantiate(flightsPrefab[selectedFlight]) as GameObject;
		_thisFlight.transform.parent = flights[selectedFlight].gameObject.transform;
		_thisFlight.transform.localPosition = Vector3.zero;
		_thisFlight.transform.localEulerAngles = Vector3.zero;
		_thisFlight.gameObject.SetActive(true);
		
		selectedLevel = selectedLevel < 0 ?0 : selectedLevel ;
		_levelsManager.allLevls[selectedLevel].SetActive(true);
		flightParent.transform.parent = flightPositions[selectedLevel].transform;
		flightParent.transform.localPosition = Vector3.zero;
		flightParent.transform.localEulerAngles = Vector3.zero;
		
	}
	
	
	public float runningGameTime ;
	public GameObject VideoCanvas;
	bool once = true;
	void Update () {
		// Pressing A forces the level to fail.
		if (Input.GetKeyDown (KeyCode.A)) {
			LeveFail();
		}
		if(_gameState == GameState.gameNotStarted || _gameState == GameState.gameFailed || _gameState == GameState.gameCompleted){
			return;
		}
		
		// Remaining seconds; with a completing time of 60 and 45 s elapsed this is 15.
		runningGameTime = gameCompletingTime - (Time.time - currentGameTime);
		
		if(gameCompletingTime <= (Time.time - currentGameTime)){
			
			// once makes the video offer appear a single time per expiry; WatchVideoSuccess resets
			// it.
			if (once) {
				VideoCanvas.SetActive (true);
				once = false;
				Time.timeScale = 0;
			}
			
			
		}else {
			// While time remains, any pending or repeating LeveFail is cancelled.
			CancelInvoke("LeveFail");
		}
		
	}
	
	public void WatchVideoSuccess(){
		Time.timeScale = 1;
		
		print("Am Here");
		currentGameTime = Time.time;
		// Restarts the countdown from now with 15 seconds.
		gameCompletingTime = 15;
		
		VideoCanvas.SetActive (false);
		once = true;
	}
	
	void LeveFail(){
		if (_gameState != GameState.gameNotStarted) {
			_levelFail.crashed.enabled = false;
			// Repeated calls do nothing more once the state is gameFailed, so the fail animations
			// start only once.
			if (GameManager._gameState != GameState.gameFailed) {
				_gameState = GameState.gameFailed;
				UIManager._uiManager.levelFail.CallAllAnims();
				UIManager._uiManager.playArea.SetActive(false);
			}
		}
	}
	public void VideoCancel(){
		Time.timeScale = 1;
		VideoCanvas.SetActive (false);
		
		AudioSource.PlayClipAtPoint(SoundsManager._soundManager.failVoice,Vector3.zero);
		// Repeats every 0.1 s; only the first call changes state and UI.
		InvokeRepeating("LeveFail",0.1f,0.1f);
		
	}
	
	public void OnLevelWIn(){
		
		
		Debug.Log("On LEVEL WIN");
		
		
		// A win after a failure is ignored; AfterWin shows the results 2 s later.
		if (_gameState != GameState.gameFailed) {
			Debug.Log("WIN NOT FAILED - " );

			_gameState = GameState.gameCompleted;
			finishCamera.SetActive(true);
			AudioSource.PlayClipAtPoint(SoundsManager._soundManager.completeVoice,Vector3.zero);
			Invoke("AfterWin",2);
			
			if(!PlayerPrefs.HasKey(MyGamePrefs.Is_NewGame))
				Invoke("ShowAd",0.1f);
			
		}
	}
	
	public void ShowAd(){
		AdsManager.mee.LevelCompAd(StaticVariables.selectedLevel);
	}
	
	public void OnLevelPause(){
		
		UIManager._uiManager.levelPause.SetActive(true);
		UIManager._uiManager.playArea.SetActive(false);
		
		Time.timeScale = 0;
	}
	
	public void OnStoreClick(){
		
		UIManager._uiManager.levelPause.SetActive(false);
		UIManager._uiManager.storeParent.SetActive(true);
		
	}
	public void OnStoreBack(){

		UIManager._uiManager.levelPause.SetActive(true);
		UIManager._uiManager.storeParent.SetActive(false);
		
	}
	public void OnLevelFail(){
		if (_gameState != GameState.gameNotStarted) {
			_gameState = GameState.gameFailed;
			AudioSource.PlayClipAtPoint(SoundsManager._soundManager.failVoice, Vector3.zero);
			// AfterFail freezes time 4 s later, after the fail screens have started.
			Invoke ("AfterFail", 4);
			
			// The first fail ever shows the intro fail screen and writes the Is_NewGame pref.
			if(!PlayerPrefs.HasKey(MyGamePrefs.Is_NewGame)){
				UIManager._uiManager.introLevelFail.SetActive(true);
				UIManager._uiManager.playArea.SetActive(false);
				PlayerPrefs.SetString(MyGamePrefs.Is_NewGame,"false");
			}else{
				UIManager._uiManager.levelFail.CallAllAnims ();
				UIManager._uiManager.playArea.SetActive(false);
			}
			
			if(!PlayerPrefs.HasKey(MyGamePrefs.Is_NewGame))
				Invoke("ShowAdLf",0.5f);
			else 
				AdsManager.mee.LevelFailAd(StaticVariables.selectedLevel);
			
		}
	}
	
	void ShowAdLf(){
		AdsManager.mee.LF_WITH_DELAY();
	}
	
	public void OnLevelFailClose(){
		
		UIManager._uiManager.levelPause.SetActive(false);
		UIManager._uiManager.playArea.SetActive(true);
		Time.timeScale = 1;
		
	}
	
	void AfterWin(){

		// Levels 7, 14 and 21 also open the share pop-up.
		if(StaticVariables.selectedLevel == 7 || StaticVariables.selectedLevel == 14 || StaticVariables.selectedLevel == 21){
			UIManager._uiManager.sharePopUp.SetActive(true);
			
		}
		
		if(!PlayerPrefs.HasKey(MyGamePrefs.Is_NewGame)){
			UIManager._uiManager.playArea.SetActive(false);
			UIManager._uiManager.introLevelComplete.SetActive(true);
		}else{
			UIManager._uiManager.levelComplete.CallAllAnims ();
			UIManager._uiManager.playArea.SetActive(false);
			_levelComplete.CallAllAnimatins();
		}
		
		finishCamera.SetActive(false);
		_gameState = GameState.gameCompleted;
		AudioSource.PlayClipAtPoint(SoundsManager._soundManager.levelComplete,Vector3.zero);
		
		// The first completion only writes the pref. Later completions show the rate pop-up on
		// listed levels if it has not been shown and is allowed; otherwise they show the
		// completion ad.
		if(!PlayerPrefs.HasKey(MyGamePrefs.Is_NewGame)){
			PlayerPrefs.SetString(MyGamePrefs.Is_NewGame,"false");
			
		}else if (GameConfigs2015.RateLevels_ex.Contains(StaticVariables.selectedLevel) && StaticVariables.ratePopUpAlreadyShown != "true" && !StaticVariables.cannotShowRatepopup){
			
			NativePopUp.myScript.Show_Rate1();
			Invoke("AfterLevelCompAddDelay",0.5f);
		}else{
			AdsManager.mee.LevelCompAd(StaticVariables.selectedLevel);
		}
		
		
	}
	void AfterFail(){
		Time.timeScale = 0;
		
	}
	
	public void SetBox(){
		
		StartCoroutine("SetBoxes");
		
	}
	
	
	void AfterLevelCompAddDelay(){
		
		Debug.Log(" AD WITH DELAY -- ");
		AdsManager.mee.LevelCompAd(StaticVariables.selectedLevel);
	}
	
	
	/// <summary>
	/// Spawns five boxes 0.1 s apart, each 5 units below the flight's position at that moment.
	/// </summary>
	IEnumerator SetBoxes(){
		
		
		for (int i = 0; i < 5; i++) {
			
			yield return new WaitForSeconds(0.1f);
			Instantiate(boxesPrefab,_currentFlightGameObject.transform.position + new Vector3(0,-5,0),Quaternion.identity);
			
		}
		
	}
	
	
	public int targetDrops;
	public int starsScore;
	
	/// <summary>
	/// Countdown length in whole seconds; currentGameTime holds the Time.time at which it started.
	/// </summary>
	public int	gameCompletingTime;
	private float currentGameTime;
	
	
}
