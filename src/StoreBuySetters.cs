/*
 * Fills the four store buttons with saved prices for SKUs 4 to 7, or "Buy" where none is saved; it
 * runs at Start, again one second later, and from MenuManager.OnStoreClick.
 */
using UnityEngine;

public class StoreBuySetters : MonoBehaviour
{
    public GUIText[] buybuttons;
    private void Start()
    {
        SetValues();
        Invoke("SetValues", 1f);
    }
    public void SetValues()
    {
        for (int i = 4; i <= 7; i++)
        {
            buybuttons[i - 4].text = PlayerPrefs.GetString(InAppPurchaseManager.allSkus[i], "Buy");
        }
    }
}
