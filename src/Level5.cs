/*
 * Rescue level with an intro sequence. Start enables the effects camera, sets
 * GameManager.targetDrops, slides the title in and registers the children on the radar. At 0.2 s
 * the game state is paused. At 5 s play resumes, the camera is swapped for the on-site effect,
 * that effect goes on the radar and the level info panel opens with time frozen. Fire and rescue
 * drops each enable a button; clicking it drops a box, hides the effect and wins one second later
 * unless the game has failed.
 */
using UnityEngine;

public class Level5 : MonoBehaviour
{
    public GameObject effectsCamera;
    public GameObject effectOnPlace;
    public int targetDrops;
    public GameObject title;

    public GameObject[] childs;
	// Use this for initialization
    void Start()
    {
        GameManager._manager._level5 = this;
        effectsCamera.SetActive(true);
        GameManager._manager.targetDrops = targetDrops;

        // Moves the title to local x 0 over two seconds with a spring ease.
        iTween.MoveTo(title.gameObject, iTween.Hash("x", 0,"easetype", iTween.EaseType.spring,"time", 2,"islocal",true));



        for (int j = 0;j<childs.Length;j++)
        {

            RadarDisplay._instance.totalTargets.Add(childs[j]);


        }


        Invoke("After", 5);
        // After1 at 0.2 s runs well before After at 5 s, so the paused state covers the intro and
        // After ends it.
        Invoke("After1", 0.2f);
	}

    void After1()
    {
        GameManager._gameState = GameState.gamePaused;
    }

    void After()
    {
        GameManager._gameState = GameState.gamePlaying;
        effectsCamera.SetActive(false);
        effectOnPlace.SetActive(true);
        RadarDisplay._instance.totalTargets.Add(effectOnPlace.gameObject);
        GameManager._manager.levelInfoOnStart.SetActive(true);
        // With timeScale at 0, Invoke timers such as After2 advance only after timeScale is raised
        // again.
        Time.timeScale = 0;
    }

    /// <summary>
    /// Wins on arrival without any drop, unless the game has already failed.
    /// </summary>
    public void FlightReached()
    {
        if (GameManager._gameState != GameState.gameFailed)
        {
            GameManager._manager.OnLevelWIn();
        }
    }

    public void FireRescue()
    {
        UIManager._uiManager.fireDrop.enabled = true;
    }
    public void RescueDrop()
    {
        UIManager._uiManager.rescueDrop.enabled = true;
    }

    public void FireDropClicked()
    {
        UIManager._uiManager.fireDrop.enabled = false;
        GameManager._manager.SetBox();
        effectOnPlace.SetActive(false);
        Invoke("After2", 1);
    }
    public void RescueDropClicked()
    {
        UIManager._uiManager.rescueDrop.enabled = false;
        GameManager._manager.SetBox();
        effectOnPlace.SetActive(false);
        Invoke("After2", 1);
    }
    void After2()
    {
        if (GameManager._gameState != GameState.gameFailed)
        {
            GameManager._manager.OnLevelWIn();
        }
    }
}
