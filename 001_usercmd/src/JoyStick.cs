/*
 * Virtual joystick on the left part of the touch screen. It tracks one finger and moves the Stick
 * knob toward it, within StickRange of the Back base, and exposes the result through Direction and
 * FingerMoved. The owner must call UpdateTouch every frame, as JoyStickMgr does. Reset and
 * HideStick center the knob, dim the panel and release the tracked finger. Direction comes from
 * the knob's offset from the base, so callers get a unit vector or zero, never touch coordinates.
 */
using UnityEngine;

public class JoyStick : MonoBehaviour
{
    private readonly Quaternion RIGHT = Quaternion.Euler(0f, 0f, 0f);
    private readonly Quaternion UP = Quaternion.Euler(0f, 0f, 90f);
    private readonly Quaternion LEFT = Quaternion.Euler(0f, 0f, 180f);
    private readonly Quaternion DOWN = Quaternion.Euler(0f, 0f, 270f);


    /// <summary>
    /// World-space limits: the knob stays within 0.27 of the base, and an offset under 0.05 counts
    /// as no input.
    /// </summary>
    private float StickRange = 0.27f;
    private float CenterRange = 0.05f;
    /// <summary>
    /// Finger id being tracked, or -1 when none.
    /// </summary>
    private int curTouchID = -1;
    private Vector3 SafePos;

    private Transform Stick;
    private Transform StickBG;
    private Transform StickArrow;

    UIPanel inputContainer;

    #region get data

    /// <summary>
    /// True whenever Direction is non-zero, that is, when the knob is at least CenterRange from the
    /// base.
    /// </summary>
    public bool FingerMoved
    {
        get
        {
            Vector3 v = this.Direction;
            return v.x != 0f || v.y != 0f;
        }
    }
    #endregion
    void Awake()
    {
        Stick = transform.Find("Stick");
        StickBG = transform.Find("Back");
        StickArrow = transform.Find("Back/Arrow");

        this.inputContainer = this.GetComponent<UIPanel>();
        // Starts dimmed at the same 0.35 alpha that HideStick restores.
        this.inputContainer.alpha = 0.35f;
    }

    void Start()
    {
        Stick.transform.localPosition = Vector3.zero;

        // Stores SafeArea's world position, then hides the object, so it only serves as a marker.
        this.SafePos = this.transform.Find("SafeArea").position;
        this.transform.Find("SafeArea").gameObject.SetActive(false);
    }

    void OnEnable()
    {
        Reset();
    }

    public Vector3 Direction
    {
        get
        {
            // For example, an offset of (0.03,0.02) has length about 0.036 and returns zero, while
            // (0.2,0.1) returns about (0.894,0.447).
            Vector3 v = (Stick.position - StickBG.position);
            if (v.magnitude < CenterRange)
                return Vector3.zero;
            else
                return v.normalized;
        }
    }

    public void Reset()
    {
        // In WATCHING battle mode the knob, base and arrow are hidden; in every mode the stick is
        // centered and the finger released.
        bool isRecord = Singleton<BattleDataModel>.Instance.m_intBattleMode == BattleType.WATCHING;

        Stick.gameObject.SetActive(!isRecord);
        StickBG.gameObject.SetActive(!isRecord);
        StickArrow.gameObject.SetActive(!isRecord);

        HideStick();
    }

    private void ShowStick()
    {
        inputContainer.alpha = 1f;
    }

    /// <summary>
    /// Centers both knob and base, hides the arrow and clears curTouchID so the next touch can take
    /// the stick.
    /// </summary>
    private void HideStick()
    {
        inputContainer.alpha = 0.35f;
        Stick.localPosition = Vector3.zero;
        StickBG.localPosition = Vector3.zero;
        StickArrow.gameObject.SetActive(false);
        curTouchID = -1;
    }

    public void UpdateTouch()
    {
        HandleTouches();
    }

    /// <summary>
    /// 检测触摸输入
    /// </summary>
    private void HandleTouches()
    {
        // Walks the touches in order and stops at the first one a handler claims; Stationary
        // touches are ignored.
        if (Input.touchCount > 0)
        {
            foreach (Touch t in Input.touches)
            {
                if (t.phase == TouchPhase.Began)
                {
                    if (HandleTouchDown(t))
                        break;
                }
                else if (t.phase == TouchPhase.Moved)
                {
                    if (HandleTouchMove(t))
                        break;
                }
                else if (t.phase == TouchPhase.Ended)
                {
                    if (HandleTouchUp(t))
                        break;
                }
                else if (t.phase == TouchPhase.Canceled)
                {
                    if (HandleTouchUp(t))
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 处理按下事件
    /// </summary>
    /// <param name="t"></param>
    private bool HandleTouchDown(Touch t)
    {
        //这里处理遥感的逻辑
        if (t.position.x > Screen.width * 0.45f)
            return false;

        // Besides the 45% screen-width cutoff above (on a 1000-pixel-wide screen x=460 is
        // refused), a touch is refused while the tracked finger is still present.
        if (CheckCurrentTouchExists())
            return false;
        curTouchID = t.fingerId;
        // Converts to world space through UICamera.currentCamera and clamps with AdjustStickPos
        // before measuring from the base.
        Vector3 _touchPos = UICamera.currentCamera.ScreenToWorldPoint(t.position);
        AdjustStickPos(ref _touchPos);

        Vector3 dis = (_touchPos - StickBG.position);
        float v = dis.magnitude;
        // An offset of length 0.5 is cut back along its direction to 0.27 from the base; a shorter
        // offset puts the knob right under the finger.
        if (v > StickRange)
        {
            Stick.position = StickBG.position + dis.normalized * StickRange;
        }
        else
        {
            Stick.position = _touchPos;
        }
        ShowStick();
        return true;
    }

    /// <summary>
    /// 处理松开事件
    /// </summary>
    /// <param name="t"></param>
    private bool HandleTouchUp(Touch t)
    {
        // Ended or Canceled touches of other fingers are not claimed, so the loop keeps looking.
        if (curTouchID != t.fingerId)
            return false;

        curTouchID = -1;

        HideStick();
        return true;
    }

    /// <summary>
    /// 处理移动事件
    /// </summary>
    /// <param name="t"></param>
    private bool HandleTouchMove(Touch t)
    {
        // A move while no tracked finger is present is treated as a new press, so a finger that
        // slides into the left area can take the stick.
        if (CheckCurrentTouchExists())
        {
            if (t.fingerId == curTouchID)
            {
                Vector3 _touchPos = UICamera.currentCamera.ScreenToWorldPoint(t.position);

                AdjustStickPos(ref _touchPos);
                Vector3 dis = (_touchPos - StickBG.position);
                float v = dis.magnitude;
                if (v > StickRange)
                {
                    Stick.position = StickBG.position + dis.normalized * StickRange;
                }
                else
                {
                    Stick.position = _touchPos;
                }

                return true;
            }

            return false;
        }

        return HandleTouchDown(t);
    }

    /// <summary>
    /// 手指ID在场内检测
    /// </summary>
    /// <returns></returns>
    private bool CheckCurrentTouchExists()
    {
        // Scans the current touches for curTouchID; -1 always means none.
        if (curTouchID == -1)
            return false;
        foreach (Touch t in Input.touches)
        {
            if (t.fingerId == curTouchID)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Raises x and y to fixed lower bounds and leaves larger values and z unchanged.
    /// </summary>
    void AdjustStickPos(ref Vector3 v0)
    {
        if (v0.x < 9998.342f)
        {
            v0.x = 9998.342f;
        }
        if (v0.y < 9999.098f)
        {
            v0.y = 9999.098f;
        }
    }

    void AdjustBgPos(Vector3 pos)
    {
        float testVal = 1 - StickRange / (pos - SafePos).magnitude;
        this.StickBG.position = Vector3.Lerp(SafePos, pos, testVal);
    }

    private Vector3 FormatDirection(Vector3 v)
    {
        if (v.x == 0f && v.y == 0f)
            return Vector3.zero;

        float angle = Vector3.Angle(Vector3.right, v);
        if (angle <= 45f)
        {
            return Vector3.right;
        }
        else if (angle <= 135f)
        {
            if (v.y > 0f)
            {
                return Vector3.up;
            }
            else
            {
                return Vector3.down;
            }
        }
        else
        {
            return Vector3.left;
        }
    }

    private void UpdateArrow()
    {
        if (StickArrow == null)
            return;

        var v = Direction;
        if (v == Vector3.zero)
        {
            StickArrow.gameObject.SetActive(false);
            return;
        }

        StickArrow.gameObject.SetActive(true);
        float angle = Vector3.Angle(Vector3.right, v);
        if (v.y > 0f)
            StickArrow.transform.rotation = Quaternion.Euler(0f, 0f, angle);
        else
            StickArrow.transform.rotation = Quaternion.Euler(0f, 0f, 360f - angle);
    }
}
