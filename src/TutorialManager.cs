/*
 * Runs the first-flight tutorial as a sequence driven by the counter i. Start shows step one when
 * StaticVariables.tutoShown is "false". Each NextTuto call hides the current highlight, shows the
 * next one with a looping iTween bob and text, and increments i. Steps 6 to 8 advance through
 * Update's slider and altitude checks and a 5-second Invoke. TutoForSecondLevel is a separate
 * six-second finger hint.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour {

	public GameObject finger;
	public Vector3 touchPosForSlider;
	public GameObject mobileModel;
	public GameObject TutoText1;
	public GameObject TutoText2;
	public GameObject seconfLevelTutoText;
	public GameObject speedMeterTuto;
	public GameObject radarTuto;
	public GameObject brakeTuto;
	public GameObject heightTuto;
	public GameObject objectiveTuto;
	public GUIText tutoText;
	public GUITexture blackTexture;

	public GUITexture tutoBG;
	public GUITexture okBtn;

	int i;
	float Val;

	/// <summary>
	/// Hides every highlight and the text box first. OnEnable runs before Start, which then decides
	/// what to show.
	/// </summary>
	void OnEnable()
	{
		tutoText.text = string.Empty;
		radarTuto.SetActive(false);
		brakeTuto.SetActive(false);
		heightTuto.SetActive(false);
		speedMeterTuto.SetActive(false);
		objectiveTuto.SetActive(false);
		finger.SetActive(false);
		tutoBG.enabled = false;
		okBtn.enabled  = false;
	}

	// Use this for initialization
	void Start ()
{
		mobileModel.SetActive(false);

		if(StaticVariables.tutoShown == "false")
		{
			radarTuto.SetActive(true);
			Val = radarTuto.transform.position.x;
			// MoveFrom starts the arrow 0.03 to the right and glides it back in a loop, so it bobs
			// beside the radar. ignoreTimeScale keeps the arrow moving whatever Time.timeScale is.
			iTween.MoveFrom(radarTuto.gameObject,iTween.Hash("x",Val + .03f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop,"ignoreTimeScale",true));
			tutoText.text = "The Radar Will Give Info About Targets";
			tutoBG.enabled = true;
			okBtn.enabled  = true;
			i++;
		}
		else 
		{
			// The tutorial was already seen, so all of it is hidden and the slider can move at
			// once.
			finger.SetActive(false);
			mobileModel.SetActive(false);
			TutoText1.SetActive(false);
			TutoText2.SetActive(false);
			blackTexture.enabled = false;
			StaticVariables.slidercanMove = true;
			tutoBG.enabled = false;
			okBtn.enabled  = false;
		}
	
	}

	void  AfterShowingAllTuto()
	{

	}

	public void NextTuto()
	{

		// i tracks the step. Cases 1 to 4 swap highlights, case 5 hands over the throttle, cases 6
		// and 7 show the phone model hints, and case 8 finishes. Case 8 leaves i unchanged.
		switch (i)
		{
			case 1:
				radarTuto.SetActive(false);
				Val = speedMeterTuto.transform.position.y;
				speedMeterTuto.SetActive(true);
				iTween.MoveFrom(speedMeterTuto.gameObject,iTween.Hash("y",Val + .03f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop,"ignoreTimeScale",true));
				tutoText.text = "Air speed Indicators displays flight speed";
				tutoBG.enabled = true;
			okBtn.enabled  = true;
				i++;
				break;
			
			case 2:
				speedMeterTuto.SetActive(false);
				Val = heightTuto.transform.position.x;
				heightTuto.SetActive(true);
				iTween.MoveFrom(heightTuto.gameObject,iTween.Hash("x",Val + .03f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop,"ignoreTimeScale",true));
				tutoText.text = "Indicates the height of flight from sea level";
				tutoBG.enabled = true;
			okBtn.enabled  = true;
				i++;
				break;
			
			case 3:
			heightTuto.SetActive(false);
				Val = brakeTuto.transform.position.y;
				brakeTuto.SetActive(true);
				iTween.MoveFrom(brakeTuto.gameObject,iTween.Hash("y",Val + .03f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop,"ignoreTimeScale",true));
				
				tutoText.text = "Used for landing quickly";
				tutoBG.enabled = true;
			okBtn.enabled  = true;
				i++;
				break;

			case 4:
				tutoText.text = "Current objective";
				brakeTuto.SetActive(false);
				Val = objectiveTuto.transform.position.x;
				objectiveTuto.SetActive(true);
				iTween.MoveFrom(objectiveTuto.gameObject,iTween.Hash("x",Val + .03f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
				tutoBG.enabled = true;
				okBtn.enabled  = true;
				i++;
				break;
			
			case 5:
			tutoText.text = string.Empty;
				objectiveTuto.SetActive(false);
				blackTexture.enabled = false;
				StaticVariables.slidercanMove = true;
				finger.SetActive(true);
				finger.transform.position = touchPosForSlider;
				// The finger slides from touchPosForSlider up to y 0.3 over 2 s in a loop, showing
				// the throttle drag.
				iTween.MoveTo(finger,iTween.Hash("y",0.3,"time",2,"loopType",iTween.LoopType.loop,"easeType",iTween.EaseType.linear,"ignoreTimeScale",true));
				tutoBG.enabled = false;
			okBtn.enabled  = false;

				// Time.timeScale is set to 1 here, so flight runs at normal speed as the player
				// takes over.
				Time.timeScale = 1;
				i++;
				
				break;
			
			case 6:
				mobileModel.SetActive(true);
				iTween.RotateTo(mobileModel.gameObject,iTween.Hash("z",60,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"time",2,"islocal",true,"ignoreTimeScale",true));
				TutoText1.SetActive(true);
				
				i++;
				break;
			
			case 7:
			iTween.Stop(mobileModel.gameObject);
			// The rotate tween is stopped and the model reset before it tilts on x, so the z swing
			// from step 6 does not mix in.
			mobileModel.transform.localEulerAngles = new Vector3(-30,90,90);
			iTween.RotateTo(mobileModel.gameObject,iTween.Hash("x",30,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"time",2,"islocal",true,"ignoreTimeScale",true)); 
				
				TutoText1.SetActive(false);
				TutoText2.SetActive(true);
				Invoke("After",5);
				
				
				i++;
				break;

			case 8:
			TutoText1.SetActive(false);
			TutoText2.SetActive(false);
			mobileModel.SetActive(false);
			StaticVariables.tutoShown = "true";
			// Setting tutoShown to "true" stops Update's checks, and the PlayerPrefs key keeps the
			// flag stored.
			PlayerPrefs.SetString("TutorialShown","true");
			break;
		}
	
	}

	void After()
	{
		NextTuto();
	}

	// Update is called once per frame
	void Update () 
	{
		if(StaticVariables.tutoShown == "false")
		{
			// For i up to 5, Update advances nothing; those steps move only when NextTuto is
			// called.
			if(i <= 5)
			{
				if(Input.GetMouseButtonDown(0))
				{
				}
			}
			else 
			{

				// Once i is 6 or more, pushing the throttle past 0.35 while the finger shows runs
				// step 6. Climbing above 30 while TutoText1 shows runs step 7.
				if(StaticVariables.sliderVal > .35f && finger.activeInHierarchy)
				{
					finger.SetActive(false);
					NextTuto();
				}
				else
				{
					if(TutoText1.activeInHierarchy)
					{
						if(GameManager._manager.distancefromEarth > 30)
						{
							TutoText1.SetActive(false);
							NextTuto();
						}
					}
				}
			}
		  
		}
	}

	public void TutoForSecondLevel()
	{
		finger.SetActive(true);
		seconfLevelTutoText.SetActive(true);
		finger.transform.position = touchPosForSlider;
		// Unlike step 5, MoveFrom here starts the finger at y 0.3 and moves it to
		// touchPosForSlider. After1 hides the finger and the text after 6 seconds.
		iTween.MoveFrom(finger,iTween.Hash("y",0.3,"time",2,"loopType",iTween.LoopType.loop,"easeType",iTween.EaseType.linear));
		Invoke("After1",6);

	}

	void After1()
	{
		finger.SetActive(false);
		seconfLevelTutoText.SetActive(false);
	}
}
