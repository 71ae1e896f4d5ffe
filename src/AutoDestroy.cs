using UnityEngine;

public class AutoDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
     // Removes the whole GameObject, children included, six seconds after Start.
     Invoke("After", 6f);
	}

    void After()
    {
        Destroy(gameObject);
    }
}
