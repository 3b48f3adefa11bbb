/*
 * Base for full panels addressed by name: ShowUI creates the root on first use, loading the prefab
 * through GameResMgr and adding it to UIManager when OPLogicBase finds no existing object, then
 * calls Init and activates it. Later ShowUI calls only reactivate, CloseUI deactivates, and
 * Destroy removes the object so the next ShowUI builds and initialises it again.
 */
using UnityEngine;

/// <summary>
/// 界面基类
/// </summary>
public class UIbase
{
    /// <summary>
    /// UI界面根
    /// </summary>
    public GameObject m_gameobj;
    /// <summary>
    /// NGUI组件基类
    /// </summary>

    protected OPLogicBase _OPLogicBase;

    /// <summary>
    /// 是否膜版灰色提示
    /// </summary>
    public bool isFilm = false;

    public UIbase()
    { }

    /// <summary>
    /// The layer argument is not stored; only the name is kept.
    /// </summary>
    public UIbase(UILayer layer, string uiName)
    {
        m_strUIName = uiName;
    }

    /// <summary>
    /// 是否是..
    /// </summary>
    public virtual bool isShared
    {
        get { return false; }
    }

    /// <summary>
    /// 界面名称
    /// </summary>
    public string m_strUIName
    {
        get;
        private set;
    }

    /// <summary>
    /// 界面初始化
    /// </summary>
    public virtual void Init()
    {

    }

    /// <summary>
	/// 显示界面
	/// </summary>
	/// <param name="uiName"></param>
    public virtual void ShowUI(string uiName, object arg = null)
    {
        // Each show records the requested name, even when the root already exists.
        m_strUIName = uiName;
        if (m_gameobj != null)
        {
            this.m_gameobj.SetActive(true);
        }
        else
        {
            //第一检测界面是否已经存在
            _OPLogicBase = new OPLogicBase(uiName);
            // OPLogicBase looks the name up first; the prefab is loaded and attached only when
            // that lookup yields no object.
            if (_OPLogicBase.m_gameObj == null)
            {
                GameObject obj = Singleton<GameResMgr>.Instance.GetUIPrefabByName(uiName, false);
                _OPLogicBase.m_gameObj = obj;
                Singleton<UIManager>.Instance.AddChild(obj);
            }
            if (this.m_gameobj == null)
            {
                this.m_gameobj = _OPLogicBase.m_gameObj;
            }

            //第二检测界面初始化是否为空,初始化
            Init();
            // Init runs only on this creation path, once per root object.
            m_gameobj.SetActive(true);
        }
        //ResetPlayTweens
        UIUtil.ResetPlayTween(this.m_gameobj, null);
    }

    /// <summary>
    /// 关闭界面但是不删除界面
    /// </summary>
    public virtual void CloseUI()
    {
        if (this.m_gameobj != null)
        {
            m_gameobj.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public virtual void Refresh()
    {

    }


    /// <summary>
    /// 更新界面，不带数据(方便其他更新)
    /// </summary>
    public virtual void Update()
    {

    }

    /// <summary>
    /// 删除界面
    /// </summary>
    public virtual void Destroy()
    {
        if (m_gameobj != null)
        {
            GameObject.Destroy(m_gameobj);
            // Clearing the reference makes the next ShowUI rebuild the panel instead of activating
            // a destroyed object.
            m_gameobj = null;
        }
    }
}
