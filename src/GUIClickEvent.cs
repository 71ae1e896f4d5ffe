/*
 * Scene scripts reach the single registered instance through _events and write _currentPage when
 * their page changes; the back key reads that value to pick which named click to send or which
 * exit popup to open. A click is tracked across frames in _pressed, from the mouse-down hit test
 * to the mouse-up hit test.
 */
using UnityEngine;

/// <summary>
/// On each scene's camera: a press and release on the same GUI element clicks it through
/// ClickEventManager, and the phone's back key acts as the back button of the current page.
/// </summary>
public class GUIClickEvent : MonoBehaviour
{
    public static GUIClickEvent _events;
    public pageState _currentPage;
    /// <summary>
    /// Element hit at mouse-down; null when the press hit no element or once AfterClick has ended
    /// the press.
    /// </summary>
    GUIElement _pressed;

    void OnEnable()
    {
        if (_events == null)
        {
            _events = this;
        }
    }

    void OnDisable()
    {
        if (_events != null)
        {
            _events = null;
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackKey();
        }
        if (Input.GetMouseButtonDown(0))
        {
            _pressed = GetComponent<GUILayer>().HitTest(Input.mousePosition);
        }
        if (Input.GetMouseButtonUp(0) && _pressed != null)
        {
            // The hit element is copied first because AfterClick clears the field before the
            // comparison below.
            GUIElement pressed = _pressed;
            AfterClick();
            // Releasing over another element, or over none, drops the press without a click.
            if (GetComponent<GUILayer>().HitTest(Input.mousePosition) == pressed)
            {
                ClickEventManager.CheckGUIClick(pressed.name);
            }
        }
    }

    /// <summary>
    /// Ends the press that made the click.
    /// </summary>
    public void AfterClick()
    {
        _pressed = null;
    }

    void OnBackKey()
    {
        switch (_currentPage)
        {
            case pageState.menuPage:
            case pageState.settingsPage:
            case pageState.packageSelectionPage:
            case pageState.menuStorePage:
                // Away from the main menu state, the back key acts as the menu's back button; on
                // the main state it opens the exit popup and freezes time.
                if (MenuManager._pageState != States.main)
                {
                    ClickEventManager.CheckGUIClick("MenuBack");
                }
                else
                {
                    MenuManager._instance.exitPopup.SetActive(true);
                    Time.timeScale = 0;
                }
                break;
            case pageState.gamePage:
                // A zero timeScale means the game is already paused, so a second back press opens
                // nothing.
                if (GameManager._gameState == GameState.gamePlaying && Time.timeScale > 0)
                {
                    UIManager._uiManager.exitPopUp.SetActive(true);
                    Time.timeScale = 0;
                }
                break;
            case pageState.gamePageStorePage:
                ClickEventManager.CheckGUIClick("storeBackPlayArea");
                // Resetting the page makes the next back key open the exit popup instead of
                // closing the store again.
                _currentPage = pageState.gamePage;
                break;
            case pageState.flightSelectionPage:
            case pageState.flightSelctionStorePage:
                ClickEventManager.CheckGUIClick("FlightSelectionBack");
                break;
            case pageState.levelSelectionPage:
            case pageState.levelSelectionStorePage:
                ClickEventManager.CheckGUIClick("LevSelBack");
                break;
        }
    }
}
