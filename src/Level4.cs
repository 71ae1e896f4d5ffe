/*
 * Star-collection level ending at a ring. The children and every star go on the radar, and
 * starsCount starts at _stars.Length. Popups always show starsCount minus one, and CheckWin treats
 * a starsCount of 1 as everything collected. For example, with 6 stars the popup first reads 5.
 * After five collections the popup switches to the ring message, and the ring wins.
 */
using UnityEngine;

public class Level4 : MonoBehaviour
{
    public GameObject[] _childObjects;
    public GameObject[] _stars;
    bool waitTime;
    int starsCount;
	// Use this for initialization
    void Start()
    {
        for (int j = 0; j < _childObjects.Length; j++)
        {

            RadarDisplay._instance.totalTargets.Add(_childObjects[j].gameObject);


        }

        starsCount = _stars.Length; 
        GameManager._manager._level4 = this;
        Invoke("After", 2);


        for (int j = 0; j < _stars.Length; j++)
        {

            RadarDisplay._instance.totalTargets.Add(_stars[j]);


        }



	}
    void After()
    {
        UIManager._uiManager.ShowPopUp("Need To Collect : " + (starsCount-1), false);
    }
    public void OnStarCollection()
    {
        // A half-second lock makes several collection calls within 0.5 s count as one. WaitTime
        // releases the lock.
        if (!waitTime)
        {
            Invoke("WaitTime", 0.5f);
            waitTime = true;
            starsCount--;

           if((starsCount-1) != 0)
           {
            UIManager._uiManager.ShowPopUp("Need To Collect : " + (starsCount-1), false);
           }
           else
           {
               UIManager._uiManager.ShowPopUp("Pass Through Ring" , true);
           }
        }

    }

    void WaitTime()
    {
        waitTime = false;
    }

    /// <summary>
    /// Passing the ring before starsCount reaches 1 only shows a warning. The remaining-count popup
    /// returns two seconds later.
    /// </summary>
    public void CheckWin(GameObject _obj)
    {
        if (starsCount == 1)
        {
            if (GameManager._gameState != GameState.gameFailed)
            {
                GameManager._manager.OnLevelWIn();
            }
            // The collider is disabled even when the game has failed, so the ring cannot be
            // triggered again.
            _obj.GetComponent<Collider>().enabled = false;
        }
        else
        {
            UIManager._uiManager.ShowPopUp("Collect All Stars", true) ;
            Invoke("AfterpopUp", 2);
        }

    }

    void AfterpopUp()
    {
        UIManager._uiManager.ShowPopUp("Need To Collect : " + (starsCount-1), false);
    }
}
