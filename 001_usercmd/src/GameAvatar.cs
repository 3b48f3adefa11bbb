// A role model that AvatarManager loads for one player: the player's id, the career whose
// RoleConfig names the model, the callback waiting for it and, once loaded, the model itself.
using System;
using UnityEngine;

public class GameAvatar
{
    public string m_id { get; private set; }
    public int m_careerId { get; private set; }
    public GameObject m_gameObject { get; private set; }

    private Action<GameObject> _onLoaded;
    private int _createFrame;

    public GameAvatar(string id, int careerId, Action<GameObject> onLoaded)
    {
        m_id = id;
        m_careerId = careerId;
        _onLoaded = onLoaded;
        _createFrame = Time.frameCount;
    }

    /// <summary>
    /// Waiting for its model, and created on an earlier frame than this one.
    /// </summary>
    public bool IsReadyToLoad
    {
        get { return _onLoaded != null && Time.frameCount > _createFrame; }
    }

    /// <summary>
    /// Makes the model of the career's RoleConfig Char and hands it to the callback (null when
    /// the career or the model is unknown).
    /// </summary>
    public void Load()
    {
        RoleConfig cfg = RoleConfig.Get(m_careerId);
        if (cfg == null)
        {
            Debuger.LogWarning("[GameAvatar.Load() => 职业" + m_careerId + "配置找不到]");
        }
        else
        {
            m_gameObject = Singleton<GameResMgr>.Instance.GetRolePrefabByName(cfg.Char);
        }
        Action<GameObject> onLoaded = _onLoaded;
        _onLoaded = null;
        onLoaded(m_gameObject);
    }

    /// <summary>
    /// Drops the callback and destroys the model.
    /// </summary>
    public void Dispose()
    {
        _onLoaded = null;
        if (m_gameObject != null)
        {
            GameObject.Destroy(m_gameObject);
            m_gameObject = null;
        }
    }
}
