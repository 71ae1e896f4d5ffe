/*
 * Drives a vertical throttle. Dragging inside the throttle texture eases the button toward the
 * pointer, clamped to viewport heights 0 to 0.3. Every OnGUI call publishes the button height as
 * StaticVariables.sliderVal, scaled to 0..1. A glow texture grows with the target height once
 * After, run 0.1 s after Start, has read the glow's full height.
 */
using UnityEngine;

public class Slider : MonoBehaviour
{	
	// speed with which is throttle is switch from positio to another
	public float translationSpeed;
	GUITexture throttle;
	public GUITexture throttleButton;
	Vector3 pos;
	float value;
	public GUITexture glow;
	float yVal;
	float heightofGlow;

	void Start () 
	{
		throttle = GetComponent<GUITexture>();
		pos = throttleButton.transform.position;
		Invoke("After",.1f);
	}

	bool valueAccessed;

	void After()
	{
		heightofGlow = glow.pixelInset.height;
		valueAccessed = true;

		if(GameManager._manager.startInAir)
		{
			StaticVariables.sliderVal = .51f;
			pos.y = .3f;
			valuesetFirstTIme = true;
			throttleButton.transform.position = pos;
			yVal = pos.y;
		}
		else
		{
			StaticVariables.sliderVal = 0;
			Vector3 _pos = throttleButton.transform.position;
			_pos.y = 0;
			throttleButton.transform.position = _pos;

		}
	}
	bool valuesetFirstTIme;

	void OnGUI  ()
	{
		if(GameManager._flightState == FlightState.dead)
			return;

		if(Input.GetKeyDown(KeyCode.L))
		{
			Vector3 _pos = throttleButton.transform.position;
			_pos.y = 0;
			throttleButton.transform.position = _pos;
		}

		if(Input.GetMouseButton(0))
		{
			if(throttle.GetScreenRect().Contains(Input.mousePosition) && StaticVariables.slidercanMove)
			{
				Vector3 _mousePos = Input.mousePosition - new Vector3
					(throttleButton.GetComponent<GUITexture>().pixelInset.width/2,throttleButton.GetComponent<GUITexture>().pixelInset.height/2,0);

				pos.y = Camera.main.ScreenToViewportPoint(_mousePos).y;
				pos.y = Mathf.Clamp(pos.y,0,.3f);

				if(GameManager._manager.startInAir && valuesetFirstTIme == false)
				{
					pos.y = .3f;
					valuesetFirstTIme = true;
				}

				yVal = pos.y ;
				throttleButton.transform.position = Vector3.Lerp(throttleButton.transform.position,pos,Time.deltaTime*translationSpeed);


			}
		}
		if(valueAccessed)
		{
			// Glow height follows the target yVal, not the eased button position: a yVal of 0.15
			// gives half of heightofGlow.
			glow.pixelInset = new Rect(0,0,glow.pixelInset.width,heightofGlow*(yVal/.3f));
		}
		
		value = throttleButton.transform.position.y;
		// Dividing by the 0.3 top gives 0..1, so a button at 0.3 gives 1. This overwrites the .51
		// that After sets, from the next GUI event on.
		StaticVariables.sliderVal = value/.3f;
	}

}
