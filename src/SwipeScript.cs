/*
 * Scrolls a menu by drag in one of two modes chosen by xDir. With xDir false it is a vertical
 * list: children are stacked _distance apart, and the target y follows the drag within _min and
 * _max. With xDir true it is a level pager: the target x snaps to a whole page on release and
 * tells LevelSelctions which page is shown. In both modes the object eases toward _targetVal each
 * frame. Every instance shares the static canControl flag.
 */
using UnityEngine;

public class SwipeScript : MonoBehaviour
{
    private GameObject _target;
    public float _min;
    public float _max;
    public float _distance;
    public Vector3 _targetVal;
    public GUITexture backBoard;
    /// <summary>
    /// Static, so enabling either mode, or the vertical list's OnGUI, changes it for every
    /// instance.
    /// </summary>
    public static bool canControl;
    public bool xDir;
    void Start()
    {
        _target = gameObject;
        _targetVal = transform.position;
        if (!xDir)
        {
            _targetVal.y = _min;
            for (int i = 0; i < transform.childCount; i++)
            {
                // Child i sits i × _distance above the parent, e.g. 0, 2 and 4 for _distance 2.
                transform.GetChild(i).transform.localPosition = new Vector3(0f, i * _distance, 0f);
            }
        }
        else
        {
            _targetVal.x = 0f;
        }
    }
    private void OnEnable()
    {
        if (xDir)
        {
            canControl = false;
            // The pager ignores input for two seconds after each enable, then After turns control
            // back on.
            Invoke("After", 2f);
        }
        else
        {
            canControl = false;
        }
    }
    private void After()
    {
        canControl = true;
    }
    private void OnDisable()
    {
    }
    void Update()
    {
        if (StaticVariables.tutoShown == "false" && xDir)
        {
            return;
        }
        if (!canControl)
        {
            // While control is off, the vertical target resets to 0 and the early return skips the
            // Lerp, so the list does not move.
            if (!xDir && _targetVal.y != 0f)
            {
                _targetVal.y = 0f;
            }
            return;
        }
        if (StaticVariables.sidePopUpunlockLevelsShowing)
        {
            if (Input.GetMouseButtonUp(0))
            {
            }
            return;
        }
        if (xDir && LevelSelctions._instance.storeClicked)
        {
            return;
        }
        // Touch drags are halved for the vertical list; mouse drags use the Mouse X or Mouse Y
        // axis instead.
        if (StaticVariables.forMobile)
        {
            Touch[] touches = Input.touches;
            foreach (Touch t in touches)
            {
                if (t.phase == TouchPhase.Began)
                {
                }
                if (t.phase == TouchPhase.Moved)
                {
                    if (!xDir)
                    {
                        _targetVal.y += t.deltaPosition.y * Time.deltaTime * 0.5f;
                    }
                    else
                    {
                        _targetVal.x += t.deltaPosition.x * Time.deltaTime * 1f;
                    }
                }
                if (t.phase == TouchPhase.Ended)
                {
                    CheckReleasePos();
                }
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
            }
            if (Input.GetMouseButton(0))
            {
                if (!xDir)
                {
                    _targetVal.y += Input.GetAxis("Mouse Y") * Time.deltaTime * 1f;
                }
                else
                {
                    _targetVal.x += Input.GetAxis("Mouse X") * Time.deltaTime * 1f;
                }
            }
            if (Input.GetMouseButtonUp(0))
            {
                CheckReleasePos();
            }
        }
        if (!xDir)
        {
            // Only the vertical target is clamped each frame; the pager's x is clamped on release.
            _targetVal.y = Mathf.Clamp(_targetVal.y, _min, _max);
        }
        else
        {
        }
        // Moves a fraction of Time.deltaTime × 2 of the remaining gap each frame.
        transform.position = Vector3.Lerp(transform.position, _targetVal, Time.deltaTime * 2f);
    }

    private void CheckReleasePos()
    {
        if (xDir && StaticVariables.tutoShown != "false")
        {
            // Snaps to the nearest page: x dragged to -1.6 rounds to -2, which gives page 2 and
            // moves the dot to local x 0.3 + 0.1 = 0.4, provided _min allows -2.
            _targetVal.x = Mathf.Round(_targetVal.x);
            _targetVal.x = Mathf.Clamp(_targetVal.x, _min, _max);
            LevelSelctions._instance.currentLevelsPgae = (int)_targetVal.x * -1;
            LevelSelctions._instance.SetLocks();
            iTween.MoveTo(LevelSelctions._instance.dotRound.gameObject, iTween.Hash("x", 0.3f - _targetVal.x / 20f, "time", 0.05f, "islocal", true));
        }
    }

    void OnGUI()
    {
        // The vertical list has control only while the mouse button is held over backBoard; the
        // pager does not change the flag here.
        if (Input.GetMouseButton(0) && !xDir)
        {
            if (backBoard.GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition))
            {
                canControl = true;
            }
            else
            {
                canControl = false;
            }
        }
    }
}
