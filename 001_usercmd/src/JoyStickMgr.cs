/*
 * Turns joystick or keyboard input into the hero's movement direction each frame, and sends
 * keyboard shortcuts to the battle event system. Update first checks that input is allowed. It
 * then lets the JoyStick read touches and builds _vectJoyStickDir on the XZ plane from the stick
 * or the keys. CheckSendMoveToServer compares that direction with the last one applied and decides
 * when OnGetAdjustDir snaps it and applies it to the hero. Larger changes are applied after
 * shorter waits, timed through _timeOffset, and flipping m_bOppoJoyStick reapplies the direction
 * at once.
 */
using System.Linq.Expressions;


using UnityEngine;


public class JoyStickMgr : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so the last instance to wake wins.
    /// </summary>
    public static JoyStickMgr Instance;

    /// <summary>
    /// Screen up maps to +Z and screen right to +X in world space.
    /// </summary>
    private static readonly Vector3 _vectUpDir = new Vector3(0,0,1);
    private static readonly Vector3 _vectDownDir = new Vector3(0,0,-1);
    private static readonly Vector3 _vectRightDir = new Vector3(1,0,0);
    private static readonly Vector3 _vectLeftDir = new Vector3(-1,0,0); 

    /// <summary>
    /// This frame's raw direction; OnGetAdjustDir overwrites it with the snapped and possibly
    /// negated value.
    /// </summary>
    public Vector3 _vectJoyStickDir = Vector3.zero;
    /// <summary>
    /// Last direction applied to the hero, stored before any negation and compared with each
    /// frame's input.
    /// </summary>
    private Vector3 _lastJoystickDir = Vector3.zero;

    /// <summary>
    /// When true, the direction sent to the hero is negated; Update compares it with
    /// m_bLastOppoJoyStick to catch a flip.
    /// </summary>
    public bool m_bOppoJoyStick = false;
    public bool m_bLastOppoJoyStick = false;
    public JoyStick joystick;

    /// <summary>
    /// Input within 22.5 degrees of an axis is snapped onto that axis.
    /// </summary>
    float _fltIngoreAngleUp = 22.5f;
    float _fltIngoreAngleDown = 22.5f;
    float _fltIngoreAngleRight = 22.5f;
    float _fltIngoreAngleLeft = 22.5f;
    /// <summary>
    /// Set true when a change over 30 degrees is applied; this class does not clear it.
    /// </summary>
    public bool BigMoveChange;

    /// <summary>
    /// Seconds since the last apply, grown by Time.deltaTime at the end of each
    /// CheckSendMoveToServer call that passes its hero checks.
    /// </summary>
    float _timeOffset;
    // Use this for initialization
    void Awake () {
        Instance = this;
	}

    /// <summary>
    /// Held state per key slot in keyDir order: 0 up, 1 down, 2 right, 3 left; lastkey is the slot
    /// of the latest press, or -1 for none.
    /// </summary>
    int[] keys = new int[4];
    Vector3[] keyDir = new Vector3[]{  _vectUpDir, _vectDownDir, _vectRightDir, _vectLeftDir };
    int lastkey = -1;

    // Update is called once per frame
    void Update()
    {
        if (!OperationValid)
        {
            // While input is blocked, the stick is reset and the frame ends, so no direction
            // reaches the hero.
            joystick.Reset();
            return;
        }

        joystick.UpdateTouch();
        
        // The direction must be built before CheckSendMoveToServer compares it with
        // _lastJoystickDir.
        CheckHeroMoveDir();
        CheckSendMoveToServer();
        CheckHeroShot();

        if (m_bLastOppoJoyStick != m_bOppoJoyStick)
        {
            // Reapplies at once after the flag flips, so the hero turns without waiting for the
            // timers.
            Vector3 v = OnGetAdjustDir();
            _lastJoystickDir = v;

            
        }
        m_bLastOppoJoyStick = m_bOppoJoyStick;
    }

    private void CheckSendMoveToServer()
    {

        Hero heroPlayer = Singleton<PlayerMgr>.Instance.m_hero;
        if (heroPlayer == null || heroPlayer.m_blIsLoadFinished == false)
            return;

        // Nothing is applied while the bound bullet state is Flying or the hero is dead, and
        // _timeOffset does not advance either.
        if (heroPlayer.m_UnitBindBulletState == UnitBase.UnitBindBulletState.Flying)
            return;

        if (heroPlayer.BHTreeData.m_blIsDead)
        {
            return;
        }

        // Over 30 degrees, for example last (0,0,1) and now (1,0,0) with dot 0 and 90 degrees, the
        // change is applied after 0.02 s. A length change over 0.05 or a turn over 10 degrees is
        // applied after 0.05 s. Releasing the stick drops the length from 1 to 0 and lands in that
        // second case.
        float angle = CalcVectorAngle(_vectJoyStickDir,_lastJoystickDir);
        if (angle > 30 && _vectJoyStickDir.magnitude > 0)
        {
            if (_timeOffset > 0.02f)
            {
                BigMoveChange = true;
                _timeOffset = 0f;

                Vector3 dir = OnGetAdjustDir();
                _lastJoystickDir = dir;
                
            }
        }
        else if(Mathf.Abs(_vectJoyStickDir.magnitude - _lastJoystickDir.magnitude)>0.05f || (Vector3.Angle(_lastJoystickDir, _vectJoyStickDir) > 10 && _vectJoyStickDir.magnitude > 0))
        {
            if (_timeOffset > 0.05f)
            {
                _timeOffset = 0f;

                Vector3 dir = OnGetAdjustDir();
                _lastJoystickDir = dir;
                
            }
        }
        else if (_vectJoyStickDir.magnitude > 0 && Mathf.Abs(_vectJoyStickDir.magnitude - _lastJoystickDir.magnitude) < 0.05f)
        {
            // Steady non-zero input only refreshes _lastJoystickDir every 0.4 s, without calling
            // the hero.
            if (_timeOffset > 0.4f)
            {
                _lastJoystickDir = _vectJoyStickDir;
                _timeOffset = 0f;
            }
        }

        _timeOffset += Time.deltaTime;

    }

    /// <summary>
    /// Snaps to up, down, right or left within 22.5 degrees, checked in that order, and otherwise
    /// keeps the input. For example, (0.92,0,0.39) is about 23 degrees from right and stays as it
    /// is, while (0.95,0,0.31) is about 18 degrees from right and becomes (1,0,0).
    /// </summary>
    private Vector3 OnGetAdjustDir()
    {
        Hero heroPlayer = Singleton<PlayerMgr>.Instance.m_hero; 
        Vector3 aPosition = _vectJoyStickDir;
        float angle = CalcVectorAngle(_vectJoyStickDir, _vectUpDir);


        if (angle <= _fltIngoreAngleUp)
        {
            aPosition = _vectUpDir;
        }
        else
        {
            float angleDown = CalcVectorAngle(_vectJoyStickDir, _vectDownDir);
            if (angleDown <= _fltIngoreAngleDown)
            {
                aPosition = _vectDownDir;
            }
            else
            {
                float angleRight = CalcVectorAngle(_vectJoyStickDir, _vectRightDir);
                if (angleRight <= _fltIngoreAngleRight)
                {
                    aPosition = _vectRightDir;
                }
                else
                {
                   float angleLeft = CalcVectorAngle(_vectJoyStickDir, _vectLeftDir);
                    if(angleLeft <= _fltIngoreAngleLeft)
                    {
                        aPosition = _vectLeftDir;
                    }
                }
            }
        }

        // The negated value goes to the hero, but the value before negation is stored and
        // returned.
        if (m_bOppoJoyStick)
        {
            _vectJoyStickDir = -aPosition;
        }
        else
        {
            _vectJoyStickDir = aPosition;
        }

        // A zero direction does not rotate the hero but is still passed to SetClientMoveData.
        if (MathUtil.IsZero(_vectJoyStickDir) == false)
        {
            heroPlayer.SetMoveDirQuaternion(_vectJoyStickDir);
        }

        heroPlayer.BHTreeData.SetClientMoveData(_vectJoyStickDir);
        _lastJoystickDir = aPosition;
        return aPosition;
    } 
    /// <summary>
    /// 处理移动方向,摇杆
    /// </summary>
    private void CheckHeroMoveDir()
    {
        Vector3 dir = Vector3.zero;
        // Stick input comes first, with its x mapped to X and y to Z; keys are read only while the
        // stick is idle.
        if (joystick.FingerMoved)
        {
            Vector3 v = joystick.Direction;
            dir.x = v.x;
            dir.z = v.y;
            _vectJoyStickDir = dir;
        }
        else
        {
            keyboardCheck();
        }
    }
    void keyboardCheck()
    {
        Vector3 dir = Vector3.zero;
        if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
        {
            keys[0] = 1;
            lastkey = 0;
        }
        if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
        {
            keys[1] = 1;
            lastkey = 1;
        }
        if (Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow))
        {
            keys[2] = 1;
            lastkey = 2;
        }
        if (Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow))
        {
            keys[3] = 1;
            lastkey = 3;
        }

        if (Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.UpArrow))
        {
            keys[0] = 0;
        }
        if (Input.GetKeyUp(KeyCode.S) || Input.GetKeyUp(KeyCode.DownArrow))
        {
            keys[1] = 0;
        }
        if (Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.RightArrow))
        {
            keys[2] = 0;
        }
        if (Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.LeftArrow))
        {
            keys[3] = 0;
        }
        // If the last pressed key is no longer held, fall back to the first held slot in up, down,
        // right, left order; holding W then pressing D moves right, and releasing D returns to up.
        if (lastkey == -1 || keys[lastkey] != 1)
        {
            lastkey = -1;
            for (int i = 0; i < keys.Length; i++)
            {
                if (keys[i] == 1)
                {
                    lastkey = i;
                    break;
                }
            }
        }
        if (lastkey != -1)
        {
            dir = keyDir[lastkey];
        }

        // J and K dispatch ShortCut_CastSkill with skill index 1 and 2.
        if (Input.GetKeyDown(KeyCode.J))
        {
            BattleEvent e = new BattleEvent(BattleEvent.ShortCut_CastSkill);
            e.m_skillIndex = 1;
            EventDispatcher.Instance.DispatchEvent(e);
        }
        if (Input.GetKeyDown(KeyCode.K))
        {
            BattleEvent e = new BattleEvent(BattleEvent.ShortCut_CastSkill);
            e.m_skillIndex = 2;
            EventDispatcher.Instance.DispatchEvent(e);
            
        }

        _vectJoyStickDir = dir;
    }

    /// <summary>
    /// 操作有效性检测
    /// </summary>
    bool OperationValid
    {
        get
        {
            // Input is blocked in WATCHING mode, before the hero is loaded, and while it is dead.
            if (Singleton<BattleDataModel>.Instance.m_intBattleMode == BattleType.WATCHING)
                return false;

            Hero heroPlayer = Singleton<PlayerMgr>.Instance.m_hero;
            if (heroPlayer == null || heroPlayer.m_blIsLoadFinished == false)
                return false;

            if (heroPlayer.BHTreeData.m_blIsDead)
                return false;

            return true;
        }

    }

    public void DragEnd()
    {
    }

    private void CheckHeroShot()
    {
        // Space calls ReqBomb on the hero once it is loaded.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Hero heroPlayer = Singleton<PlayerMgr>.Instance.m_hero;
            if (heroPlayer == null || heroPlayer.m_blIsLoadFinished == false)
                return;

            heroPlayer.ReqBomb();
            return;
        }
    }

    private float CalcVectorAngle(Vector3 a, Vector3 b)
    {
        // Takes the arccosine of the dot product in degrees, which equals the angle between the
        // two vectors when both have length one. With a zero vector the dot is 0 and the result is
        // 90, so zero input never snaps in OnGetAdjustDir.
        float angle = Mathf.Acos(Vector3.Dot(a, b)) * Mathf.Rad2Deg;
        return angle;
    }
}
