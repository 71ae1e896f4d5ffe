using UnityEngine;

/// <summary>
/// The FlightSelection scene: shows one flight at a time; an unlocked one becomes the selected
/// flight, a locked one shows its coin price and can be bought with coins.
/// </summary>
public class FlightSelection : MonoBehaviour
{
    public static FlightSelection _instance;
    public MoveUIBase _fromSideMovingPopUp;
    public MoveUIBase _bgforSidePopUp;
    public ButtonAnims _storePage;
    public GameObject[] flights;
    public int[] flightCosts;
    public GUIText priceText;
    public GUITexture playButton;
    public GUITexture buyButton;
    string[] unlocked;
    int shownFlight;
    bool storeClicked;

    void OnEnable()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    void OnDisable()
    {
        if (_instance != null)
        {
            _instance = null;
        }
    }

    void Start()
    {
        GUIClickEvent._events._currentPage = pageState.flightSelectionPage;
        StaticVariables.sidePopUpunlockFlightsShowing = false;
        shownFlight = StaticVariables.selectedFlight;
        CheckUnlockFlight();
    }

    /// <summary>
    /// Shows flight number n, counted from 1.
    /// </summary>
    public void SetFlight(int n)
    {
        shownFlight = n - 1;
        for (int i = 0; i < flights.Length; i++)
        {
            flights[i].SetActive(i == shownFlight);
        }
        bool isUnlocked = unlocked[shownFlight] == "1";
        if (isUnlocked)
        {
            StaticVariables.selectedFlight = shownFlight;
        }
        playButton.enabled = isUnlocked;
        buyButton.enabled = !isUnlocked;
        priceText.text = isUnlocked ? string.Empty : flightCosts[shownFlight].ToString();
    }

    /// <summary>
    /// Buys the shown flight with coins; short of coins, the unlock-all popup slides in.
    /// </summary>
    public void OnPurchaseFlight()
    {
        if (StaticVariables.totalScore >= flightCosts[shownFlight])
        {
            StaticVariables.totalScore -= flightCosts[shownFlight];
            PlayerPrefs.SetInt("TotalScore", StaticVariables.totalScore);
            UnlockShownFlight();
        }
        else
        {
            _fromSideMovingPopUp.CallStart();
            _bgforSidePopUp.CallStart();
            StaticVariables.sidePopUpunlockFlightsShowing = true;
        }
    }

    public void UnlockUpgradeForVideoSuccess()
    {
        UnlockShownFlight();
    }

    void UnlockShownFlight()
    {
        unlocked[shownFlight] = "1";
        string flags = string.Empty;
        int count = 0;
        for (int i = 0; i < flights.Length; i++)
        {
            flags += unlocked[i] + "_";
            count += unlocked[i] == "1" ? 1 : 0;
        }
        StaticVariables.unlockedFlights = flags;
        PlayerPrefs.SetString("UnlockedFlights", flags);
        Achivements._instance.OnPurchaseOfFlights(count);
        SetFlight(shownFlight + 1);
    }

    /// <summary>
    /// Reloads the unlocked flags, as after a purchase.
    /// </summary>
    public void CheckUnlockFlight()
    {
        StaticVariables.unlockedFlights = PlayerPrefs.GetString("UnlockedFlights");
        unlocked = StaticVariables.unlockedFlights.Split('_');
        SetFlight(shownFlight + 1);
    }

    public void StoreClick()
    {
        storeClicked = true;
        _storePage.CallAllAnims();
    }

    /// <summary>
    /// Closes the store when it is open, else goes back to the menu.
    /// </summary>
    public void OnBackClick()
    {
        if (storeClicked)
        {
            storeClicked = false;
            _storePage.ReverseAll();
            GUIClickEvent._events._currentPage = pageState.flightSelectionPage;
            return;
        }
        Loading.levelname = "Menu";
        Application.LoadLevel("Loading");
    }
}
