using UnityEngine;

/// <summary>
/// The sound button: turns sound off and on and shows the matching texture.
/// </summary>
public class SoundTextureChanger : MonoBehaviour
{
    public Texture soundOn;
    public Texture soundOff;

    void Start()
    {
        ShowTexture();
    }

    public void ChangeTexture()
    {
        AudioListener.volume = AudioListener.volume > 0 ? 0 : 1;
        ShowTexture();
    }

    void ShowTexture()
    {
        GetComponent<GUITexture>().texture = AudioListener.volume > 0 ? soundOn : soundOff;
    }
}
