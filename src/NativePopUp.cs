/*
 * Holds popup texts and passes them to MNUseExample.myScript, which shows the dialogs. MenuManager
 * reaches the rate prompt through the static myScript. The object survives scene loads, and
 * myScript is assigned in Start, so calls through it need that Start to have run.
 */
using UnityEngine;

public class NativePopUp : MonoBehaviour
{
    public static NativePopUp myScript;
    public string Caption1;
    public string Content1;
    public string Caption2;
    public string Content2;
    public string InAppUALevels;
    public string InAppUABikes;
    public string Text_RateCaption1;
    public string Text_Rate1;
    public string Text_Rate2;
    public string Text_Rate3;
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
    private void Start()
    {
        myScript = this;
    }
    void Update()
    {
    }
    public void UnLockAllLevels()
    {
        MNUseExample.myScript.ShowUnLockLevelsPopUp(Caption1, Content1);
    }
    public void UnLockAllChar()
    {
        MNUseExample.myScript.ShowUnLockCharPopUp(Caption2, Content2);
    }
    public void Show_Rate1()
    {
        // Concatenating with string.Empty turns a null Rate_text into an empty string, which then
        // selects the built-in wording below.
        Text_RateCaption1 = string.Empty + GameConfigs2015.Rate_text;
        if (Text_RateCaption1 == string.Empty)
        {
            Text_RateCaption1 = "Love Flight Pilot Simulator 2016?\nPlease Rate Us!, It will help us a lot!";
        }
        MNUseExample.myScript.ShowRatePopUp1("Flight Pilot Simulator 2016", Text_RateCaption1);
    }
    public void Yes_Show_Rate1()
    {
        // Marks rating as done, so MenuManager.Start stops scheduling the prompt, and then opens
        // the store page.
        PlayerPrefs.SetString(StaticVariables.Is_RateDone, "true");
        Application.OpenURL("market://details?id=com.example.flightpilotsimulator2016");
    }
    public void Show_Rate2()
    {
    }
    public void Show_Rate3()
    {
    }
}
