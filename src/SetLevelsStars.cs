/*
 * Shows a level button's earned stars. 0.4 seconds after Start it reads the level number from the
 * object name after its first five characters. It then enables the first achivedStars[level - 1]
 * of its children star1 to star3.
 */
using UnityEngine;

public class SetLevelsStars : MonoBehaviour
{
    private GUITexture[] _stars;
    private int levelNumber;
    private void Start()
    {
        Invoke("After", 0.4f);
    }
    private void After()
    {
        _stars = new GUITexture[3];
        levelNumber = int.Parse(gameObject.name.Substring(5));
        for (int i = 1; i <= 3; i++)
        {
            _stars[i - 1] = transform.FindChild("star" + i.ToString()).GetComponent<GUITexture>();
        }
        int s = LevelSelctions._instance.achivedStars[levelNumber - 1];
        for (int i = 0; i < 3; i++)
        {
            // With 2 stars, star1 and star2 show and star3 hides; any count of 3 or more shows all
            // three.
            if (i < s)
            {
                _stars[i].enabled = true;
            }
            else
            {
                _stars[i].enabled = false;
            }
        }
    }
}
