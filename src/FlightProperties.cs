/*
 * On enable, registers this aircraft with GameManager: its Flight settings with the air effect
 * set, its GameObject and its trail object. It also sets the main camera's follow distance and
 * height offset, so GameManager._manager must already exist.
 */
using UnityEngine;

public class FlightProperties : MonoBehaviour {
	
	public Flight _flightProperties;
	CameraFollow _cameraFollow;
	public GameObject trailRenderes;
	public GameObject particleEffect;
	void OnEnable()
	{
		_flightProperties.airEffect = particleEffect;
		GameManager._manager._currentFlight = _flightProperties;
		GameManager._manager._currentFlightGameObject = gameObject;
		GameManager._manager.trailRendereObjs = trailRenderes;
		_cameraFollow = Camera.main.GetComponent<CameraFollow>();
		_cameraFollow.distance = _flightProperties.cameraDistance;
		_cameraFollow.yOffset = _flightProperties.Yoffset;
		
	}
	
	
}
