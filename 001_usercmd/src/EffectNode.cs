/*
 * Tracks one effect instance. Set stores its deadlines as absolute real time and, with a zero
 * delay, creates the display object at once. Otherwise Update creates it once the show delay
 * passes. Time-type nodes flag themselves dead when their time runs out; other types stay until
 * EffectManager marks them. EffectManager calls Dispose on dead nodes.
 */
using System;
using UnityEngine;

public class EffectNode : IDisposable
{
    public EffectType       m_EffectType;
    public GameObject       m_ObjEffect = null;

    float                   m_fWaitTime = 0;
    public  bool            m_bIsDead = false;
    float                   _deleyShowTime = 0;
    string                  _effectName;
    Transform               _effectParent;
    bool                    _blLoadDisplayObject = false; //是否已经实例化场景对象
    public int m_effectCount { get; set; }

    public virtual void Set(Transform parent, string effect, EffectType type, float deleyTime = 0, float time = 0)
    {
        m_EffectType = type;
        // Stores absolute deadlines: at real time 100 with time 0.8, the node expires at 100.8.
        m_fWaitTime = Time.realtimeSinceStartup + time;
        _deleyShowTime = Time.realtimeSinceStartup + deleyTime;
        _effectName = effect;
        _effectParent = parent;
        _blLoadDisplayObject = false;
        if (deleyTime == 0)
        {
            CreateEffectDisplayObject();
        }
    }

    private void CreateEffectDisplayObject()
    {
        // The flag is set before loading, so if the prefab lookup returns null it is not retried
        // every frame.
        _blLoadDisplayObject = true;
        m_ObjEffect = Singleton<GameResMgr>.Instance.GetNpcPrefabByName(_effectName);
        if (m_ObjEffect != null)
        {
            m_ObjEffect.transform.parent = _effectParent;
            m_ObjEffect.transform.localPosition = Vector3.zero;
            m_ObjEffect.transform.localEulerAngles = Vector3.zero;
            m_ObjEffect.transform.localScale = Vector3.one;
        }
    }

        public virtual void Dispose()
        {
            if (m_ObjEffect != null)
            {
                GameObject.DestroyImmediate(m_ObjEffect);
                m_ObjEffect = null;
            }
            m_bIsDead = false;
            m_fWaitTime = 0;
            _deleyShowTime = 0;
            _blLoadDisplayObject = false;
            _effectParent = null;
        }

        public virtual void Update()
        {
            //延迟显示
            if (!_blLoadDisplayObject)
            {
                if (!Singleton<SceneInterface>.Instance.CheckTimeout(_deleyShowTime))
                {
                    return;
                }
                CreateEffectDisplayObject();
            }
            if (m_EffectType == EffectType.Time)
            {
                // Only Time-type nodes expire by themselves, once CheckTimeout reports that their
                // deadline has passed.
                if (!m_bIsDead && Singleton<SceneInterface>.Instance.CheckTimeout(m_fWaitTime))
                {
                    m_bIsDead = true;
                }
            }
        }
}
