using UnityEngine;

/// <summary>
/// Holds the time-up and crashed textures; this class has no logic of its own.
/// </summary>
public class LevelFail : MonoBehaviour
{
    public GUITexture timeUp;
    public GUITexture crashed;
	// Use this for initialization
    void Start()
    {
	}
	
	// Update is called once per frame
    void Update()
    {
	
	}
}
