using UnityEngine;

/// <summary>
/// The LevelSelction scene: pages of level buttons; level n is open while n is at most one more
/// than the unlocked levels. An open level shows its info and Accept starts it.
/// </summary>
public class LevelSelctions : MonoBehaviour
{
    public static LevelSelctions _instance;
    public MoveUIBase _sidePopupUnlockAllLevels;
    public MoveUIBase _bgforSidePopUp;
    public ButtonAnims _storePage;
    public bool storeClicked;
    public int currentLevelsPgae;
    public GameObject dotRound;
    public int[] achivedStars;
    public SwipeScript levelPages;
    public GUITexture[] locks;
    public GameObject levelInfo;
    public GUIText levelInfoText;
    public int[] levelScores;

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
        GUIClickEvent._events._currentPage = pageState.levelSelectionPage;
        StaticVariables.sidePopUpunlockLevelsShowing = false;
        string[] stars = StaticVariables.achivedStars.Split('_');
        achivedStars = new int[locks.Length];
        for (int i = 0; i < locks.Length; i++)
        {
            achivedStars[i] = int.Parse(stars[i]);
        }
        levelInfo.SetActive(false);
        CheckUnlockLevels();
    }

    public void OnLevelSelect(int n)
    {
        if (n <= StaticVariables.unlockedLevels + 1)
        {
            StaticVariables.selectedLevel = n;
            levelInfoText.text = "Level " + n;
            levelInfo.SetActive(true);
        }
        else
        {
            _sidePopupUnlockAllLevels.CallStart();
            _bgforSidePopUp.CallStart();
            StaticVariables.sidePopUpunlockLevelsShowing = true;
        }
    }

    public void OnNextLevels()
    {
        ShowPage(currentLevelsPgae + 1);
    }

    public void OnPrevLevels()
    {
        ShowPage(currentLevelsPgae - 1);
    }

    /// <summary>
    /// Moves the pages as a swipe does: page p sits at x = -p, and the dot follows.
    /// </summary>
    void ShowPage(int page)
    {
        currentLevelsPgae = (int)Mathf.Clamp(page, -levelPages._max, -levelPages._min);
        levelPages._targetVal.x = -currentLevelsPgae;
        iTween.MoveTo(levelPages.gameObject, iTween.Hash("x", levelPages._targetVal.x, "time", 0.5f));
        iTween.MoveTo(dotRound, iTween.Hash("x", 0.3f + currentLevelsPgae / 20f, "time", 0.05f, "islocal", true));
        SetLocks();
    }

    public void SetLocks()
    {
        for (int i = 0; i < locks.Length; i++)
        {
            locks[i].enabled = i + 1 > StaticVariables.unlockedLevels + 1;
        }
    }

    public void OnStoreClick()
    {
        storeClicked = true;
        _storePage.CallAllAnims();
    }

    /// <summary>
    /// Closes the store when it is open, else goes back to the flight selection.
    /// </summary>
    public void OnBackClicked()
    {
        if (storeClicked)
        {
            storeClicked = false;
            _storePage.ReverseAll();
            GUIClickEvent._events._currentPage = pageState.levelSelectionPage;
            return;
        }
        Loading.levelname = "FlightSelection";
        Application.LoadLevel("Loading");
    }

    public void OnLevelInfoClose()
    {
        levelInfo.SetActive(false);
    }

    /// <summary>
    /// Starts the selected level: its score, a fresh retry flag, InGame through Loading.
    /// </summary>
    public void SetLevelValues()
    {
        StaticVariables.currentLevelScore = levelScores[StaticVariables.selectedLevel - 1];
        StaticVariables.retryused = false;
        Loading.levelname = "InGame";
        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// Reloads the unlocked levels, as after a purchase.
    /// </summary>
    public void CheckUnlockLevels()
    {
        StaticVariables.unlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
        SetLocks();
    }
}
