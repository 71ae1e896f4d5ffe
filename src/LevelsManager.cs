using UnityEngine;

/// <summary>
/// This Script Contails Levels Details
/// Level Number
/// Level Completed Time
/// 
/// </summary>
public class LevelsManager : MonoBehaviour
{
    /// <summary>
    /// Holds level objects and per-level completion times; this class reads neither.
    /// </summary>
    public GameObject[] allLevls;
    public int[] levelCompletingTimes;
	// Use this for initialization
    void Start()
    {
	
	}
	
	// Update is called once per frame
    void Update()
    {
	
	}
}
