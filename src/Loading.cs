using UnityEngine;

/// <summary>
/// The Loading scene's script: resumes time and loads the scene named in levelname.
/// </summary>
public class Loading : MonoBehaviour
{
    public static string levelname;

    void Start()
    {
        Time.timeScale = 1;
        Application.LoadLevel(levelname);
    }
}
