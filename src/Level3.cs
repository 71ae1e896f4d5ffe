/*
 * Box-drop level. Every transform child goes on the radar, and triggersLength counts the drops
 * still needed. SetDropButton stores a target and enables the drop button for three seconds.
 * ReachedTrigger drops a box, removes and destroys that target, and wins when the count reaches
 * zero.
 */
using UnityEngine;
public class Level3 : MonoBehaviour
{
    public GameObject[] childObjects;
    int triggersLength;
    GameObject target;
	// Use this for initialization
    void Start()
    {
        // The count comes from childObjects while the radar uses transform children, so the two
        // sets can differ in size.
        triggersLength = childObjects.Length;
        for (int j = 0; j < transform.childCount; j++)
        {

            RadarDisplay._instance.totalTargets.Add(transform.GetChild(j).gameObject);


        }

        GameManager._manager._level3 = this;        
        UIManager._uiManager.ShowPopUp("FOLLOW RADAR POINT",true);
	}
	
    public void SetDropButton(GameObject _target)
    {

        target = _target;
       UIManager._uiManager.dropButton.enabled = true;


        

        // After disables the button again, giving the player a three-second window to drop at this
        // target.
        Invoke("After", 3);
    }

    public void ReachedTrigger()
    {
        UIManager._uiManager.dropButton.enabled = false;
        GameManager._manager.SetBox();
        if (triggersLength > 0)
        {
            RadarDisplay._instance.totalTargets.Remove(target);
            Destroy(target);
            triggersLength--;
        }
        if (triggersLength  == 0 && GameManager._gameState != GameState.gameFailed)
        {
            
            GameManager._manager.OnLevelWIn();
        }
        
        
    }
    void After()
    {
        UIManager._uiManager.dropButton.enabled = false;
    }
    void ThrowBoxes()
    {
        
    }
}
