/*
 * Landing level: Start registers the child objects and the landing target with the radar, records
 * itself on GameManager and shows the landing popup. When level2 is set, it also schedules the
 * second-level tutorial three seconds later.
 */
using UnityEngine;

public class Level2 : MonoBehaviour
{
    public GameObject[] _childObjects;
    public GameObject targetPoint;
    public bool level2;

	// Use this for initialization
    void Start()
    {
        for (int j = 0; j < _childObjects.Length; j++)
        {

            RadarDisplay._instance.totalTargets.Add(_childObjects[j].gameObject);


        }
        RadarDisplay._instance.totalTargets.Add(targetPoint.gameObject);
        GameManager._manager._level2 = this;
        UIManager._uiManager.ShowPopUp("Land The Plane",true);
        if (level2)
        {
            Invoke("After", 3);
        }
	}
    void After()
    {
        GameManager._manager._tutoManager.TutoForSecondLevel();
    }
    /// <summary>
    /// Wins only when all three hold: distancefromEarth under 20, flightSpeed under 30, and the
    /// game not failed. The touched collider is then disabled so the win cannot fire again.
    /// </summary>
    public void CheckWin(GameObject _obj)
    {
        if (GameManager._manager.distancefromEarth < 20 && GameManager._manager.flightSpeed < 30 && GameManager._gameState != GameState.gameFailed)
        {
            GameManager._gameState = GameState.gameCompleted;            
            GameManager._manager.OnLevelWIn();
           
            _obj.GetComponent<Collider>().enabled = false;
        }
    }
}
