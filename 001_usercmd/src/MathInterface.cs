/*
 * Gives geometry helpers on the XZ plane: circle overlap tests, a view-cone test, a four-way
 * classification of the step between two points, and snapping an input direction to the nearest
 * axis within a given angle.
 */
using UnityEngine;

public class MathInterface
{
    /// <summary>
    /// Up means +Z and right means +X. OnGetFourDir compares the snapped result against these
    /// values.
    /// </summary>
    private Vector3 _vectUpDir = new Vector3(0, 0, 1);
    private Vector3 _vectDownDir = new Vector3(0, 0, -1);
    private Vector3 _vectRightDir = new Vector3(1, 0, 0);
    private Vector3 _vectLeftDir = new Vector3(-1, 0, 0);


    private static MathInterface m_instance = null;
    public static MathInterface Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new MathInterface();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// 两圆相交
    /// </summary>
    public bool IsInRangeCircle(Circle circle1, Circle circle2, float r0)
    {
        if (circle1 == null || circle2 == null)
        {
            return false;
        }
        float dis = Vector3.Distance(circle1.m_vec3Center, circle2.m_vec3Center);
        float dis2 = circle1.m_fRadius + circle2.m_fRadius + r0;
        // Centres closer than 0.5 count as out of range. With radii 1 and 1 and r0 0.5, the limit
        // is 2.5, so distance 2 passes and 0.3 fails.
        if (dis < dis2 && dis > 0.5f)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 球体与球体是否相碰
    /// </summary>
    public bool IsInRangeCircleMin(Circle circle1, Circle circle2, float r0)
    {
        if (circle1 == null || circle2 == null)
        {
            return false;
        }
        // Same overlap test without the lower bound.
        float dis = Vector3.Distance(circle1.m_vec3Center, circle2.m_vec3Center);
        float dis2 = circle1.m_fRadius + circle2.m_fRadius + r0;
        if (dis < dis2)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 判断此圆在此点此面的几角度
    /// </summary>
    public bool IsInAngleForward(float angle, Vector3 forward, Vector3 pos, Circle circle)
    {
        // The height difference is dropped. The cone spans half the angle on each side, so 90
        // accepts anything within 45 degrees of forward.
        Vector3 vect = circle.m_vec3Center - pos;
        vect.y = 0;
        vect.Normalize();
        float ag = Vector3.Angle(vect, forward);
        float ag2 = angle / 2.0f;
        if (ag <= ag2)
        {
            return true;
        }
        return false;
    }


    public uint GetPointDirection(Vector3 p1, Vector3 p2)
    {
        float dis = Vector3.Distance(p1, p2);
        // Points closer than 0.001 get no direction.
        if (dis < 0.001)
        {
            return 0;
        }

        p2.x = p2.x - p1.x;
        p2.z = p2.z - p1.z;
        float x = Mathf.Abs(p2.x);
        float z = Mathf.Abs(p2.z);

        // Codes are 2 for +X, 1 for -X, 3 for +Z and 4 for -Z; a tie where |x| equals |z| returns
        // 0. An offset of (3,0,-1) gives 2.
        if ((x > z) && p2.x > 0) //右
        {
            return 2;
        }
        else if ((x > z) && p2.x < 0)
        {
            return 1;
        }
        else if ((x < z) && p2.z > 0)
        {
            return 3;
        }
        else if ((x < z) && p2.z < 0)
        {
            return 4;
        }
        return 0;
    }

    public Vector3 OnGetAdjustDir(Vector3 inDir, float angle)
    {
        Hero hero = Singleton<PlayerMgr>.Instance.m_hero;

        Vector3 adjustDir = inDir;

        // Axes are tried in the order up, down, right, left, and the first within the angle wins;
        // if none match, the input comes back unchanged. (0.6,0,0.8) is 36.9 degrees from up, so
        // the result is up.
        float angle1 = CalcVectorAngle(inDir, _vectUpDir);

        if (angle1 <= angle)
        {
            adjustDir = _vectUpDir;
        }
        else
        {
            float angle2 = CalcVectorAngle(inDir, _vectDownDir);
            if (angle2 <= angle)
            {
                adjustDir = _vectDownDir;
            }
            else
            {
                float angle3 = CalcVectorAngle(inDir, _vectRightDir);
                if (angle3 <= angle)
                {
                    adjustDir = _vectRightDir;
                }
                else
                {
                    float angle4 = CalcVectorAngle(inDir, _vectLeftDir);
                    if (angle4 <= angle)
                    {
                        adjustDir = _vectLeftDir;
                    }
                }
            }
        }

        return adjustDir;
    }

    //得到操作方向
    public uint OnGetFourDir(float x, float z)
    {
        Vector3 inputDir = new Vector3(x, 0f, z);
        // A zero input normalizes to zero, which is 90 degrees from every axis, so no axis matches
        // and the call returns 0.
        inputDir.Normalize();

        Vector3 adjustDir = OnGetAdjustDir(inputDir, 45f);

        if (adjustDir == _vectUpDir)
        {
            return (uint)FOURDIR.UP;
        }
        else if (adjustDir == _vectDownDir)
        {
            return (uint)FOURDIR.DOWN;
        }
        else if (adjustDir == _vectRightDir)
        {
            return (uint)FOURDIR.RIGHT;
        }
        else if (adjustDir == _vectLeftDir)
        {
            return (uint)FOURDIR.LEFT;
        }

        // 0 means the direction matched no axis.
        return 0;
    }

    public float CalcVectorAngle(Vector3 a, Vector3 b)
    {
        // Inputs must be unit length. Acos returns NaN for a dot product beyond ±1, and NaN fails
        // every <= test.
        return ((Mathf.Acos(Vector3.Dot(a, b)) * 180f) / 3.141593f);
    }
    public bool IsInRange(Vector3 p1, Vector3 p2, float r)
    {
        float dis = Vector3.Distance(p1, p2);
        if (dis < r)
        {
            return true;
        }
        return false;
    }
}
