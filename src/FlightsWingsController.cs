/*
 * Each frame poses the wing parts from the static inputs that FlightControllWithPhysics writes.
 * Side wings pitch by vertical times 40 degrees and the back wing yaws by horizontal times 20. The
 * two back side parts tilt 40 degrees the opposite way from each other.
 */
using UnityEngine;

public class FlightsWingsController : MonoBehaviour {
	
	public GameObject[] sideWings;
	
	public GameObject backWings; 
	
	public GameObject backSideLeft,backSideRight;
	
	public static float horizontal;
	public static float vertical;
	void Start () {
	
	}
	
	void Update () {
	
		
		for (int i = 0; i < sideWings.Length; i++) {
			sideWings[i].transform.localEulerAngles = new Vector3(vertical * 40, 0, 0);
		}
		backWings.transform.localEulerAngles = new Vector3(0,horizontal * 20,0);
		backSideLeft.transform.localEulerAngles = new Vector3(horizontal * 40, 0,0);
		backSideRight.transform.localEulerAngles = new Vector3(horizontal * -40, 0,0);
		
	}
}
