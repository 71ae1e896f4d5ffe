/*
 * Sets up a ring course. All child objects and the first trigger go on the radar target list,
 * triggers are renamed to their index, and all triggers but the first are hidden. SetNextRing
 * reveals and registers the ring after a given index, so rings appear one at a time in order.
 */
using UnityEngine;

public class Level1 : MonoBehaviour
{
    public GameObject[] triggers;
    public GameObject[] _childObjects;
    int i;
  
	// Use this for initialization
    void Start()
    {
       
        for (int j = 0; j < _childObjects.Length; j++)
        {

            RadarDisplay._instance.totalTargets.Add(_childObjects[j].gameObject);


        }
        for (int i = 0; i < triggers.Length; i++)
        {
            triggers[i].name = i.ToString();
        }
        // Starting at 1 leaves trigger 0 active as the first ring.
        for (int i = 1; i < triggers.Length; i++)
        {
            triggers[i].SetActive(false);
        }
        GameManager._manager._level1 = this;

        RadarDisplay._instance.totalTargets.Add(triggers[0].gameObject);
        After();
	}

    void After()
    {
        UIManager._uiManager.ShowPopUp("Pass Through Rings", true);
    }

    // Update is called once per frame
    void Update()
    {
	
	}

    public void SetNextRing(int number)
    {
        // The bound stops at the last ring: with 5 triggers, SetNextRing(4) adds nothing.
        if (number + 1 < triggers.Length)
        {
            triggers[number + 1].SetActive(true);
            RadarDisplay._instance.totalTargets.Add(triggers[number + 1].gameObject);
        }
    }
}
