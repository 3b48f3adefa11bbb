/*
 * Extends EffectNode with the child TrailRenderer found after the object is created, and sets its
 * time to 0 before disposing. With a show delay, no object exists during Set, so _trail stays
 * null.
 */
using UnityEngine;

public class EffectTrail : EffectNode
{
    private TrailRenderer _trail;

    public override void Set(Transform parent, string effect, EffectType type, float deleyTime = 0, float time = 0)
    {
        base.Set(parent, effect, type, deleyTime, time);
        if (m_ObjEffect != null)
        {
            _trail = m_ObjEffect.GetComponentInChildren<TrailRenderer>();
        }
    }

    public override void Dispose()
    {
        if (_trail != null)
        {
            _trail.time = 0;
        }
        base.Dispose();
    }
}
