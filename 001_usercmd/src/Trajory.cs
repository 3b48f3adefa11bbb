/*
 * Flies a projectile along a curve: Init scatters raised, sideways-shifted waypoints between
 * m_kStartPos and m_kTarPos, and each Update steers toward the current one, advancing _nCurStep on
 * arrival. Init must run after the start, target and step fields are set; until it does, Update
 * does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class Trajory : MonoBehaviour
{
    public Fighter m_tarFighter;
    public Vector3 m_kTarPos = Vector3.zero;
    public Vector3 m_kStartPos = Vector3.zero;
    public float m_fAngle = 15.0f;
    public float m_fMoveSpeed = 4.5f;
    public int m_nStep = 2;

    public float m_fMaxXYLength = 1f;
    //发射出的子弹为了效果更好，需要绕几个坐标点进行移动
    List<Vector3> _lstStepTarPos = new List<Vector3>();

    private Vector3 _kStepTargetPos = Vector3.zero;

    //区间索引
    private int _nCurStep = 0;

    void Awake()
    {
    }

    public void Init()
    {
        _lstStepTarPos.Clear();

        Vector3 kDir = m_kTarPos - m_kStartPos;
        float fDis = Vector3.Distance(m_kTarPos, m_kStartPos);
        // Example: start (0,0,0), target (10,0,0) and m_nStep 2 give steps of 5 and base points at
        // x=0 and x=5. Each point is raised 0.8 to 2.8 units and shifted up to ±0.8 along z. The
        // target is then appended, so the list holds three entries.
        float fStepPer = fDis / (float)m_nStep;
        _nCurStep = 0;

        kDir.Normalize();
        // With m_nStep 0 the loop is skipped and the list holds only the target.
        for (int i = 0; i < m_nStep; ++i )
        {
            Vector3 kPos = m_kStartPos + i * fStepPer * kDir;
            Vector3 kCross = Vector3.Cross(kDir, new Vector3(1, 0, 0));
            Vector3 kCross1 = Vector3.Cross(kDir, new Vector3(0, 1, 0));
            float fRandSide = Random.Range(-0.8f, 0.8f);
            float fRandUp = Random.Range(0.8f, 2.8f);

            kCross = new Vector3(0, 1, 0);
            kPos = kPos + kCross * fRandUp * m_fMaxXYLength + kCross1 * fRandSide * m_fMaxXYLength;

            _lstStepTarPos.Add(kPos);
        }

        _lstStepTarPos.Add(m_kTarPos);

    }

    void Update()
    {
        UpdateMutiStep();
    }

    void UpdateMutiStep()
    {
        if ( _lstStepTarPos.Count < 1)
        {
            return;
        }

        _kStepTargetPos = _lstStepTarPos[_nCurStep];
        if (m_tarFighter != null)
        {
            // From index m_nStep on, the stored waypoint is replaced by the fighter's current
            // position, so the projectile homes on a moving target.
            if ( _nCurStep >= m_nStep)
            {
                _kStepTargetPos = m_tarFighter.position;
            }
        }
        else
        {
            if (_nCurStep >= m_nStep)
            {
                _kStepTargetPos = m_kTarPos;
            }
        }

        float fDis = Vector3.Distance(transform.position, _kStepTargetPos);
        if (fDis < 0.2f)
        {
            if (_nCurStep < _lstStepTarPos.Count - 1)
            {
                ++_nCurStep;
            }
            else
            {
                if (m_tarFighter != null)
                {
                    Singleton<EffectManager>.Instance.OnCreateBindFx(m_tarFighter.transform.gameObject, "p_fx_linghun_xishou", true);
                }

                Destroy(gameObject);
            }
        }
        else
        {
            transform.LookAt(_kStepTargetPos);
            // Pitches the nose up by m_fAngle, fading linearly inside one unit of the waypoint.
            // With 15, a distance of 3 gives -15° and a distance of 0.5 gives -7.5°.
            float fAngle = -m_fAngle * Mathf.Min(1, Vector3.Distance(transform.position, _kStepTargetPos));
            transform.rotation = transform.rotation * Quaternion.Euler( Mathf.Clamp(fAngle, -90f, 90f), 0, 0);
            // Steps m_fMoveSpeed units per second of frame time, capped at the remaining distance.
            transform.Translate(Vector3.forward * Mathf.Min(m_fMoveSpeed * Time.deltaTime, fDis));
        }
    }


}
