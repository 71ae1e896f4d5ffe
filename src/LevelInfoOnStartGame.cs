/*
 * Shows the objective of the selected level while the component is enabled and clears it when
 * disabled. OnEnable fills a table indexed directly by the 1-based level number. Texts repeat
 * every five levels by type: rings, landing, box drops, and stars then a ring. The fifth slot of
 * each group varies. Level 1 shows an intro text until the MyGamePrefs.Is_NewGame key exists in
 * PlayerPrefs.
 */
using UnityEngine;

public class LevelInfoOnStartGame : MonoBehaviour
{
    public GUIText textField;

    /// <summary>
    /// Size 26 lets indices 1 to 25 match level numbers. Slot 0 has no text, and a level outside 0
    /// to 25 throws.
    /// </summary>
    string[] levelTexts = new string[26];

    void OnEnable()
    {
        // When the key is missing, level 1 gets the intro wording instead of the ring objective.
        if (!PlayerPrefs.HasKey(MyGamePrefs.Is_NewGame))
        {
            levelTexts[1] = "This is Intro" + '\n' + "Level" ;
        }
        else
        {
            levelTexts[1] = "Pass Through All Rings"+ '\n' + "In Radar";
        }

        levelTexts[6] = "Pass Through All Rings" + '\n' + "In Radar";
        levelTexts[11] = "Pass Through All Rings" + '\n' + "In Radar";
        levelTexts[16] = "Pass Through All Rings" + '\n' + "In Radar";
        levelTexts[21] = "Pass Through All Rings" + '\n' + "In Radar";


        levelTexts[2] = "Follow the Radar to Land" + '\n' + "the Flight in a Safe Area";
        levelTexts[7] = "Follow the Radar to Land" + '\n' + "the Flight in a Safe Area";
        levelTexts[12] = "Follow the Radar to Land" + '\n' + "the Flight in a Safe Area";
        levelTexts[17] = "Follow the Radar to Land" + '\n' + "the Flight in a Safe Area";
        levelTexts[22] = "Follow the Radar to Land" + '\n' + "the Flight in a Safe Area";

        levelTexts[3] = "Drop the Boxes at Specific" + '\n' +" Points";
        levelTexts[8] = "Drop the Boxes at Specific"+ '\n'  +" Points";
        levelTexts[13] = "Drop the Boxes at Specific" + '\n' + " Points";
        levelTexts[18] = "Drop the Boxes at Specific" + '\n' + " Points";
        levelTexts[23] = "Drop the Boxes at Specific" + '\n' + " Points";


        levelTexts[4] = "Collect All Stars and "+ '\n'+"pass through the Ring";
        levelTexts[9] = "Collect All Stars and " + '\n' + "pass through the Ring";
        levelTexts[14] = "Collect All Stars and " + '\n' + "pass through the Ring";
        levelTexts[19] = "Collect All Stars and " + '\n' + "pass through the Ring"; 
        levelTexts[24] = "Collect All Stars and " + '\n' + "pass through the Ring";

        // Slots 5, 10, 15, 20 and 25 hold the fifth type: 5 and 25 are rescue missions, and the
        // others reach a target area.
        levelTexts[5] = "Rescue the One who got "+ '\n'+"Stuck in the Boat ";

        levelTexts[10] = "Reach Target Area Showed" + '\n' + "In Radar";
        levelTexts[15] = "Reach Target Area Showed" + '\n' + "In Radar";
        levelTexts[20] = "Reach Target Area Showed" + '\n' + "In Radar";
        levelTexts[25] = "Search and Rescue Operation "+ '\n'+"for Crashed Plane";


        // The table is refilled on every enable, so a change of selectedLevel between enables
        // shows the new text.
        textField.text = levelTexts[StaticVariables.selectedLevel];
    }
    void OnDisable()
    {
        textField.text = string.Empty;
    }
	// Use this for initialization
    void Start()
    {
	}
	
}
