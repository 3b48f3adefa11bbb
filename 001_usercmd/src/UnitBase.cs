/*
 * Base for scene units. The constructor creates an empty container GameObject, and subclasses fill
 * in InitData, InitBase and LoadModel. AddResModelToContainer parents the model under the
 * container and marks the unit loaded and alive. A unit bound to a bullet follows the bullet's
 * object in UpdateBindBullet until that object goes away. Dispose returns the model to
 * GameUnitResPool and then destroys the container.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UnitBase : IDisposable
{
    public enum UnitBindBulletState
    {
        None,
        Flying
    }

    public UnitBase.UnitBindBulletState m_UnitBindBulletState;
    public Bullet m_bindBullet;

    protected Transform _transform;
    protected GameObject _modelContainer;

    protected GameObject _resModel;

    protected UInt64 _uid;

    protected UnitType _type;

    public string m_resName { get; protected set; }

    /// <summary>
    /// Set only by AddResModelToContainer once a model is attached. Subclasses check it to tell
    /// whether the model exists yet.
    /// </summary>
    public bool m_blIsLoadFinished { get; private set; }

    public Vector3 m_bornPosition { get; protected set; }

    protected Transform _resModelTransform;

    public AStarNode m_astarNode { get; protected set; }

    //attachEffectList
    public Dictionary<string, EffectNode> m_dicBindEffects = new Dictionary<string, EffectNode>();

    public bool m_blCanExplode { get; protected set; }

    public bool m_blIsAlive { get; protected set; }

    // bind bullet
    public virtual void OnSetbullet(Bullet bullet)
    {
        // Binding switches the unit to Flying, which is the state UpdateBindBullet follows.
        m_bindBullet = bullet;
        m_UnitBindBulletState = UnitBindBulletState.Flying;
    }

    public UnitBase(UnitType type)
    {
        _type = type;
        _modelContainer = new GameObject();
        _transform = _modelContainer.transform;
        _uid = 0;
        m_blCanExplode = true;
        m_bornPosition = Vector3.zero;
    }

    protected virtual void InitBase()
    { }

    public virtual void InitData<T>(T arg)
    { }

    protected virtual void LoadModel()
    {
        AddResModelToContainer();
    }

    public virtual void Update()
    {

    }

    /// <summary>
    /// While Flying, each call copies the bullet object's position to the unit, and the binding is
    /// dropped once that object is gone. A Flying state with no bullet is reset and logged.
    /// </summary>
    public void UpdateBindBullet()
    {
        if (m_bindBullet != null)
        {
            if (m_UnitBindBulletState == UnitBindBulletState.Flying)
            {
                if (m_bindBullet.m_gameObj == null && m_UnitBindBulletState != UnitBindBulletState.None)
                {
                    m_UnitBindBulletState = UnitBindBulletState.None;
                    m_bindBullet = null;
                    return;
                }
                position = m_bindBullet.m_gameObj.transform.position;
            }
        }
        else if (m_UnitBindBulletState != UnitBindBulletState.None)
        {
            m_UnitBindBulletState = UnitBindBulletState.None;
            m_bindBullet = null;
            Debuger.LogError("bullet state=none by bindbulletnone");
            return;
        }
    }


    /// <summary>
    /// The resource goes back to the pool before the container is destroyed, and DestroyImmediate
    /// removes everything still parented under it. The _transform guard makes a second call leave
    /// the container alone.
    /// </summary>
    public virtual void Dispose()
    {
        ReturnResToPool();
        if (_transform != null)
        {
            _transform.parent = null;
            GameObject.DestroyImmediate(_modelContainer);
            _modelContainer = null;
            _transform = null;
        }
    }

    protected virtual void ReturnResToPool()
    {
        if (_resModel != null)
        {
            Singleton<GameUnitResPool>.Instance.ReturnUnitRes(this);
            _resModel = null;
        }
    }

    public UnitType Type
    {
        get { return _type; }
    }

    public UInt64 Uid
    {
        get { return _uid; }
    }

    /// <summary>
    /// Zeroes the local offset, applies a uniform scale and a yaw of rotAngle degrees. With a null
    /// model it returns without marking the unit loaded.
    /// </summary>
    protected void AddResModelToContainer(float scale = 1, float rotAngle = 0)
    {
        if (_resModel == null) return;
        _resModel.transform.parent = _transform;
        _resModel.transform.localPosition = Vector3.zero;
        _resModel.transform.localScale = Vector3.one * scale;
        _resModel.transform.localEulerAngles = Vector3.up * rotAngle;

        m_blIsLoadFinished = true;
        m_blIsAlive = true;
        CollisionCheckMgr.Instance.OnClearCollider(_resModel);
    }

    public GameObject ResModel
    {
        get { return _resModel; }
    }

    public Transform transform
    {
        get { return _transform; }
    }

    /// <summary>
    /// The setter keeps m_bornPosition in step, so after Dispose the getter still returns the last
    /// position set.
    /// </summary>
    public virtual Vector3 position
    {
        get
        {
            if (_transform == null)
            {
                return m_bornPosition;
            }
            return _transform.position;
        }
        set
        {
            if (_transform != null)
            {
                _transform.position = value;
            }
            m_bornPosition = value;
        }
    }

    public virtual Quaternion rotation
    {
        get
        {
            if (ResModelTransform == null) return Quaternion.identity;
            return ResModelTransform.rotation;
        }
        set
        {
            if (ResModelTransform == null) return;
            ResModelTransform.rotation = value;
        }
    }

    public Vector3 forward
    {
        get
        {
            if (ResModelTransform == null)
            {
                return Vector3.forward;
            }
            return ResModelTransform.forward;
        }
    }

    /// <summary>
    /// Cached on first access after a model exists.
    /// </summary>
    public Transform ResModelTransform
    {
        get
        {
            if (_resModelTransform == null && _resModel != null)
            {
                _resModelTransform = _resModel.transform;
            }
            return _resModelTransform;
        }
    }

}
