/*
 * Turns a marker to face the camera on the horizontal plane and shrinks its first child as the
 * camera comes closer.
 */
using UnityEngine;

public class TargetsShowOnScreen : MonoBehaviour {

	GameObject player;
	float dis;
	GameObject scaleObject;

	void Start () 
	{
		player = Camera.main.gameObject;
		scaleObject = transform.GetChild(0).gameObject;

	}
	
	// Update is called once per frame
	void Update () 
	{
		dis = Vector3.Distance(gameObject.transform.position,player.transform.position);

		Vector3 _plyerPos = player.transform.position;
		_plyerPos.y = transform.position.y;
		
		transform.LookAt(_plyerPos);  
		if(dis > 600)
		{
			scaleObject.transform.localScale = new Vector3(30.0f,30.0f,30);
		}
		else 
		{
			// Scale is linear within 600 units: at a distance of 300 it is 15. The z scale stays
			// 30.
			scaleObject.transform.localScale = new Vector3(30 * (dis/600),30 *(dis/600),30);

		}

	}
}
