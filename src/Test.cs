using UnityEngine;
/// <summary>
/// Logs each time it is enabled.
/// </summary>
public class Test : MonoBehaviour {

public	GameObject testObj;

	void OnEnable()
	{
		Debug.Log("CAlled");
	}


	void Start () {
	}

	// Update is called once per frame
	void Update () {
	
	}
}
