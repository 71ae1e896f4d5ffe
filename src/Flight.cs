/*
 * A serializable set of tuning values for one aircraft, which FlightProperties registers with
 * GameManager.
 */
using UnityEngine;

[System.Serializable]
public class Flight{
	
	public bool landingGear;
	public bool breaks;
	public float turnSpeed = 10.0f;
	public float maxTurnLean = 50.0f;
	public float maxTilt = 50.0f;
	public float sensitivity = 10.0f;
	public float forwardForce = 1.0f;
	public GameObject airEffect;
	public float cameraDistance = 25;
	public float Yoffset = 11;
}
