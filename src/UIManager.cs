/*
 * Drives the in-game HUD from GameManager and StaticVariables: each frame Update copies distance,
 * speed, score and time into GUI texts, and OnGUI draws a rotating speed needle and eases the
 * altitude glow bar, flight symbol and distance label toward the current height. A static instance
 * reference is set on enable and cleared on disable. Start hides the popups and drop buttons, then
 * schedules After to read the glow bar's full height, which OnGUI needs before animating altitude.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{

	public static UIManager _uiManager;
	
	public GUIText _distance;
	public GUIText _distanceShadow;
	
	public Texture brakeGlow;
	public Texture landingGlow;
	public Texture brakeNormal;
	public Texture landingNormal;

	public GUITexture brake;
	public GUITexture landing;

	public GUITexture sppedMeter;
	public Texture speedMeterTex;
	
	private Vector2 size = new Vector2( 128, 128 );
	/// <summary>
	/// Stays false until After runs, so OnGUI skips the altitude animations while startglowHeight
	/// is still zero.
	/// </summary>
	private bool valuesStored;
	void OnEnable()
	{
		if(_uiManager == null)
		{
			_uiManager = this;
		}
	}
	void OnDisable()
	{
		if(_uiManager != null)
		{
			_uiManager = null;
		}
	}
	/// <summary>
	/// Bottom centre of the speed meter in GUI coordinates, which the needle rotates around.
	/// </summary>
	Vector2 pivot;
	/// <summary>
	/// Smoothed flight speed; the needle is rotated by half this value in degrees.
	/// </summary>
	float angle;

	public Texture speed2XTexture;
	public Texture speed1XTexture;

	public GUITexture flightHeightGlow;
	public GUITexture flightSymbol;
	
	public GUITexture speedButton;
	public GUITexture dropButton;
	public GUITexture rescueDrop;
	public GUITexture fireDrop;
	public GameObject distanceText;

	public GUIText speedText;

	void Start()
	{
		Invoke("After", 0.1f);
		levelPause.SetActive(false);
		storeParent.SetActive(false);
		scoreVal.text = StaticVariables.totalScore.ToString();
		levelScoreVal.text = string.Empty;
		dropButton.enabled = false;
		rescueDrop.enabled = false;
		fireDrop.enabled = false;
		exitPopUp.SetActive(false);
		sharePopUp.SetActive(false);
		introLevelComplete.SetActive(false);
		introLevelFail.SetActive(false);
	}
	
	float startglowHeight;
	
	/// <summary>
	/// SmoothDamp velocity state for the glow height and the symbol y; each must persist between
	/// calls.
	/// </summary>
	float yVelocity;
	float yVelocity1;
	void After()
	{
		startglowHeight = flightHeightGlow.pixelInset.height;
		valuesStored = true;
	}
	float tempVal;
	public ButtonAnims levelComplete;
	public ButtonAnims levelFail;
	public GameObject levelPause;
	public GameObject storeParent;
	public GameObject playArea;
	void Update()
	{
		_distanceShadow.text = ((int)GameManager._manager.distancefromEarth).ToString();
		_distance.text = ((int)GameManager._manager.distancefromEarth).ToString();
		speedText.text = ((int)GameManager._manager.flightSpeed).ToString();
		scoreVal.text = StaticVariables.totalScore.ToString();

		// Zero or negative time shows "00:00", while a positive value such as 0.5 formats as
		// "0:00".
		if(GameManager._manager.runningGameTime > 0)
		{
			timeText.text = SetTimerFormat(GameManager._manager.runningGameTime);
		}
		else
		{
			timeText.text = "00:00";
		}
	}

	public GUIText scoreVal;
	public GUIText levelScoreVal;
	public GUIText popUpGuiText;

	public GUIText timeText;

	/// <summary>
	/// Floors both parts: 125.7 s gives 2 and 5, shown as "2:05". Minutes are neither padded nor
	/// wrapped.
	/// </summary>
	string SetTimerFormat(float _time)
	{
		float minutes=Mathf.Floor(_time/60);
		float seconds=Mathf.Floor(_time%60);
		return string.Format("{0:0}:{1:00}", minutes, seconds);
	}

	/// <summary>
	/// Any texture other than the glow, including the starting one, switches to the glow.
	/// </summary>
	public void ChangeBrakeTexture()
	{
		if(brake.texture == brakeGlow)
		{
			brake.texture = brakeNormal;
		}
		else
		{
			brake.texture = brakeGlow;
		}
	}
	public void ChangeLandingGearTexture()
	{
		// The normal texture goes with an active landing gear trigger, and the glow texture with
		// an inactive one.
		if(landing.texture == landingGlow)
		{
			landing.texture = landingNormal;
			GameManager._manager.landingGearTrigger.SetActive(true);
		}
		else
		{
			landing.texture = landingGlow;
			GameManager._manager.landingGearTrigger.SetActive(false);
		}
	}
	public MoveUIBase sidePopUpTop;
	
	public void ShowPopUp(string text,bool stay)
	{
		popUpGuiText.text = text;
		if(stay)
			sidePopUpTop.CallStart();
		else
			sidePopUpTop.CallWithReverse();
	}

	public ButtonAnims ratePopUp;
	public GameObject exitPopUp;
	public GameObject sharePopUp;

	public GameObject introLevelComplete,introLevelFail;

	void OnGUI()
	{
		// Draws and animates only during active play with the play area visible.
		if(!playArea.activeInHierarchy || GameManager._gameState != GameState.gamePlaying)
		{
			return;
		}
		Vector2 meterCorner = sppedMeter.GetScreenRect().position;
		// Flips y because the screen rect counts from the bottom while GUI drawing counts from the
		// top.
		Rect position = new Rect( meterCorner.x, Screen.height - meterCorner.y - sppedMeter.pixelInset.height, sppedMeter.pixelInset.width, sppedMeter.pixelInset.height );
		pivot = new Vector2( position.xMin + ( position.width * 0.5f ), position.yMin + position.height );
		// The matrix is restored so the rotation affects only the needle texture.
		Matrix4x4 matrix = GUI.matrix;
		GUIUtility.RotateAroundPivot( angle / 2, pivot );
		GUI.DrawTexture( position, speedMeterTex );
		GUI.matrix = matrix;

		float _heightFromEarth = GameManager._manager.distancefromEarth;
		// The clamp keeps the ratio height/500 between 0.044 and 1. For example, a height of 250
		// targets half the glow height and a symbol y of 0.3*0.5+0.33 = 0.48.
		_heightFromEarth = Mathf.Clamp(_heightFromEarth,22.0f,500.0f);
		if(valuesStored)
		{
			tempVal = Mathf.SmoothDamp(tempVal,startglowHeight*(_heightFromEarth/500.0f),ref yVelocity,0.3f);
			flightHeightGlow.pixelInset = new Rect(0,0,flightHeightGlow.pixelInset.width,tempVal);

			Vector3 _pos = flightSymbol.transform.position;
			_pos.y = Mathf.SmoothDamp(_pos.y,0.3f*(_heightFromEarth/500.0f)+0.33f,ref yVelocity1,0.3f);
			flightSymbol.transform.position = _pos;

			Vector3 textPos = distanceText.transform.position;
			textPos.y = _pos.y;
			// The label eases toward the symbol's smoothed height at a rate of 4 per second.
			distanceText.transform.position = Vector3.Lerp(distanceText.transform.position,textPos,Time.deltaTime*4);
		}

		// The new angle takes effect on the next OnGUI call, because the needle above was drawn
		// with the previous value.
		angle = Mathf.Lerp(angle,GameManager._manager.flightSpeed,Time.deltaTime*4);
	}
}
