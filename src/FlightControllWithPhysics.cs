/*
 * Flies the player's aircraft from keyboard axes or device tilt, turning input into heading
 * changes and a forward thrust applied each frame. Start raycasts down to decide whether the
 * flight begins airborne (more than 60 units up) or on the ground. Update sends the input to
 * FlightsWingsController and the speed and height to GameManager. Movments then eases
 * velocityToAdd toward a target set by the shared throttle slider, and the flight state follows
 * height and speed. In the dead state the engine sound stops and the body is released to gravity.
 */
using UnityEngine;

public class FlightControllWithPhysics : MonoBehaviour {
	
	public float speed;
	bool accelometer;
	public float flightSpeed;
	Vector3 accelerator;
	public float turnSpeed = 10.0f;
	public float maxTurnLean = 50.0f;
	public float maxTilt = 50.0f;
	public float sensitivity = 10.0f;
	
	public float forwardForce = 1.0f;

	public float velocityToAdd;
	Vector3 euler = Vector3.zero;
	public float distance;
	float tempVel, tempVel1;
	public float engineVal;
	AudioSource _audioSource;
	
	void Start()
	{
		
		// Thrust scale, halved to 40 below on non-mobile; the throttle ranges in Movments are all
		// derived from it.
		engineVal = 80;
		RaycastHit _hit;
		if(Physics.Raycast(transform.position,Vector3.down,out _hit)){
			distance = _hit.distance;
		}
		if(distance > 60){
			GameManager._manager.startInAir = true;
			GameManager._flightState = FlightState.flying;
			
		}else{
			GameManager._flightState = FlightState.onGround;
			GameManager._manager.startInAir = false;
		}
		
		
		euler = transform.eulerAngles;
		StaticVariables.extraForce = 1;
		// After copies the tuning 0.1 s later, so until then the serialized defaults drive
		// steering.
		Invoke("After", 0.1f);
		
		if(!StaticVariables.forMobile){		
			engineVal/= 2;
		}

		_audioSource = GetComponent<AudioSource>();
		_audioSource.clip = SoundsManager._soundManager.flightStartEngineSound;
		_audioSource.Play();
		Invoke("ForSound",4);
		
	}
	
	void ForSound(){
		_audioSource.clip = SoundsManager._soundManager.flightEngineLoopSound;
		
		_audioSource.Play();
		_audioSource.loop = true;
	}
	
	void After()
	{
		
		turnSpeed = GameManager._manager._currentFlight.turnSpeed;
		maxTurnLean = GameManager._manager._currentFlight.maxTurnLean;
		maxTilt = GameManager._manager._currentFlight.maxTilt;
		sensitivity = GameManager._manager._currentFlight.sensitivity;
		forwardForce = GameManager._manager._currentFlight.forwardForce;
		
		accelometer = StaticVariables.forMobile;
		
	}
	
	void Update () {
		
		
		if(Time.timeScale == 0 || GameManager._gameState == GameState.gameNotStarted || GameManager._gameState == GameState.gameFailed){
			return;
		}
		
		StaticVariables.sliderVal = Mathf.Clamp(StaticVariables.sliderVal,0.01f,1);
		if (GameManager._flightState == FlightState.dead) {
			_audioSource.Stop();
			if(!GetComponent<Rigidbody>().useGravity){
				GetComponent<Rigidbody>().useGravity = true;
			}
			
			GetComponent<Rigidbody>().drag = 0.01f;
			// Constraints become None right below, so this branch applies the explosion force only
			// once.
			if(GetComponent<Rigidbody>().constraints != RigidbodyConstraints.None){
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				GetComponent<Rigidbody>().AddExplosionForce(100,transform.position,100);
				
			}
			return;
		}
		
		RaycastHit _hit;
		if(Physics.Raycast(transform.position,Vector3.down,out _hit)){
			distance = _hit.distance;
		}
		GameManager._manager.distancefromEarth = distance;
		if(!accelometer)
		{
			
			accelerator.x = Input.GetAxis("Horizontal");
			accelerator.y = Input.GetAxis("Vertical");
		}else{
			
			
			accelerator  = Input.acceleration;
			// Tilt is shifted by 0.5, so a tilt reading of -0.5 gives zero pitch input.
			accelerator.y += 0.5f;
		}

		FlightsWingsController.horizontal = accelerator.x;
		FlightsWingsController.vertical = accelerator.y;
		
		flightSpeed = GetComponent<Rigidbody>().velocity.magnitude;
		
		GameManager._manager.flightSpeed = flightSpeed * 2;
		// The reported speed is doubled, so the air effect shows above 75 units per second of real
		// speed.
		if(GameManager._manager.flightSpeed > 150){
			
			
			GameManager._manager._currentFlight.airEffect.SetActive(true);
		}else{
			
			
			GameManager._manager._currentFlight.airEffect.SetActive(false);
		}
		
		
		Movments();
		
		if (GameManager._flightState == FlightState.onGround) {
			SteerOnGround();
		}	else if (flightSpeed > 20) {
			euler.y += accelerator.x * turnSpeed;
			euler.x = transform.rotation.eulerAngles.x;
			euler.z = transform.rotation.eulerAngles.z;
			Quaternion rotation = Quaternion.Euler(euler);
			// Lerp clamps its factor to 1, so with a sensitivity of 1 or more the new heading is
			// applied at once.
			transform.rotation = Quaternion.Lerp(transform.rotation,rotation,sensitivity);
		}
		
		
		// Thrust is added every frame from Update, scaled by the frame's share of a physics step,
		// so the thrust per second is the same at any frame rate.
		GetComponent<Rigidbody>().AddRelativeForce(0,0,velocityToAdd * Time.deltaTime / Time.fixedDeltaTime);
		
		if(StaticVariables.extraForce > 1){
			// A boost above 1 decays by 0.05 per second; once it is back at 1 the trail objects
			// are hidden.
			StaticVariables.extraForce -= Time.deltaTime * 0.05f;
		}else {
			StaticVariables.extraForce = 1;
			if(GameManager._manager.trailRendereObjs != null && GameManager._manager.trailRendereObjs.activeInHierarchy){
				GameManager._manager.trailRendereObjs.SetActive(false);
			}
			
		}

		// An onGround state is kept here even when the aircraft is high or fast; only other states
		// switch to flying or onGround.
		if (distance > 10 || flightSpeed > 20  ) {	
			if (GameManager._flightState != FlightState.onGround) {
				GameManager._flightState = FlightState.flying;	
			}		
			
		} else {
			if(GameManager._flightState != FlightState.onGround){
				GameManager._flightState = FlightState.onGround;
			}
		}
		
	}
	
	void SteerOnGround(){
		euler.y += accelerator.x * turnSpeed;
		
		// Lean and pitch ease toward the input times the max angles over about 0.4 s; full right
		// input leans toward -maxTurnLean.
		euler.z = Mathf.SmoothDampAngle(euler.z,-accelerator.x * maxTurnLean,ref tempVel,0.4f);
		euler.x = Mathf.SmoothDampAngle(euler.x,accelerator.y * maxTilt,ref tempVel1,0.4f);
		
		Quaternion rotation = Quaternion.Euler(euler);
		transform.rotation = Quaternion.Slerp(transform.rotation,rotation,sensitivity);
	}
	
	
	void Movments(){
		// Near the ground at idle, thrust drops by 4 per second to zero and constraints are
		// cleared; otherwise it eases toward slider times engineVal.
		if(distance < 10){
			if(StaticVariables.sliderVal < 0.05f){
				if(velocityToAdd > 0){
					velocityToAdd -= Time.deltaTime * 4;
					
				} else {
					
					velocityToAdd = 0;
				}
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			}else {
				velocityToAdd = Mathf.Lerp(velocityToAdd,StaticVariables.sliderVal * engineVal,Time.deltaTime*5);
			}
		}else {
			// Aloft at idle, thrust is held near engineVal/2+1: with engineVal 40 it steps 4 per
			// second into the 20 to 22 band and then snaps to 21.
			if(StaticVariables.sliderVal < 0.05f){
				if(velocityToAdd > (engineVal/2) + 2){
					velocityToAdd -= Time.deltaTime * 4;
				}else if(velocityToAdd < (engineVal/2) ){
					
					velocityToAdd += Time.deltaTime * 4;
				}else {
					
					velocityToAdd = ((engineVal/2) + 1);
				}
			}else {
				// The throttle target starts at half the engine value; engineVal 80, slider 0.5
				// and extraForce 1 give 40 + 20 = 60.
				velocityToAdd = Mathf.Lerp(velocityToAdd,(engineVal/2) + (StaticVariables.sliderVal * (engineVal/2) * StaticVariables.extraForce),Time.deltaTime*5);
			}
			
			
		}
		
	}
	
}
