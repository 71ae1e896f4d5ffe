/*
 * On each left mouse press, spawns an unrotated bullet here and gives it an impulse of speed along
 * this object's forward direction.
 */
using UnityEngine;

public class Guns : MonoBehaviour {
	public GameObject bullet;
	public float speed;
	
	void Start () {
	
	}
	
	void Update () {
	
		if (Input.GetMouseButtonDown (0)) {
			GameObject _createdBullet = Instantiate(bullet,transform.position,Quaternion.identity) as GameObject;
			_createdBullet.GetComponent<Rigidbody>().AddForce(transform.forward * speed,ForceMode.Impulse);
		}
	}
}
