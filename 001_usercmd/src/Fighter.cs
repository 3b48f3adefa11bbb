/*
 * Shared runtime behaviour for moving characters. A character becomes active once its avatar
 * finishes loading: OnAvatarComplete then creates the behaviour tree, its data, the buff manager,
 * the shadow and the name bar. Each frame, Update runs the tree and keeps the collision circle,
 * the grid node, the facing and the shadow in step with the position. While a bullet is bound, it
 * only drives the bullet and the tree. Material swaps are cached by name in m_dicCachedMats, and
 * the original "Character" materials are kept so they can be restored. Positions go to the server
 * as hundredths of a unit.
 */
using UnityEngine;
using LaunchInfo;
using System.Collections.Generic;

public class Fighter : UnitBase, ICollider
{
    public enum FastState
    {
        None,
        IsInHide, // 自己进草丛影子里
        IsUseHide,  // 技能开启草丛影子
    }
    public FastState m_FastState = FastState.None;
    /// <summary>
    /// Entering the hidden material clears the trail; leaving it refreshes the soul display.
    /// </summary>
    public bool IsHideToMat
    {
        get { return _IsHideToMat; } set {
            _IsHideToMat = value;
            if (value)
            {
                ClearTuowei();
            }
            else {
                RefreshSoul();
            }
        }
    }
    private bool _IsHideToMat = false;

    // 碰撞圈
    public Circle m_circle { get; set; }

    protected BHTreeManager _bhTreeMgr;
    protected FighterBHTreeData _bhTreeData;

    protected GameAvatar _avatar;
    protected GameObject _nameBar;
    protected NamebarTool _nameBarTool;

    protected Quaternion _decQua;                                                   // 朝向
    protected GameObject _objShadow;                                                // 影子贴图

    protected Animator _animator;
    private float _startAnimTime;
    /// <summary>
    /// Crossfades started within this many seconds of the previous animation use a near-instant
    /// blend; see PlayAction.
    /// </summary>
    private float _stdAnimFadeTime = 0.1f;

    // 坐骑
    protected GameObject _mountObj;
    protected GameObject _mainBodyObj;

    // 移动速度
    private float _moveSpeed = 3;
    private float _modifyMoveSpeed = 3;

    /// <summary>
    /// The flags here hold state only; this class itself never reads them.
    /// </summary>
    public bool m_moveBySever = true;                          // 客户端是否移动受服务器控制
    public bool m_moveForceByServer = false;                   // 强制设置的速度位置

    /// <summary>
    /// 当前是否驱散
    /// </summary>
    public bool m_bBuffHide = false;

    // buff死亡数据器
    public BuffMgr m_buffMgr { get; protected set; }

    // 是否转移
    public bool m_crossBomb;

    // 坐骑
    public bool IsMount
    {
        get { return _mountObj != null; }
    }

    public Fighter(UnitType type) : base(type)
    {
        m_FastState = FastState.None;
    }

    protected virtual void OnAvatarComplete()
    {
        // Subclasses that override this must call the base first: CheckDead and later code read
        // _bhTreeData and _bhTreeMgr, which are created here.
        _bhTreeData = new FighterBHTreeData(this);
        _bhTreeMgr = new BHTreeManager(this);
        m_buffMgr = new BuffMgr(this);

        CheckDead();
        InitNameBar();
        InitShadow();
        InitMount();
    }

    protected virtual void InitMount()
    {
    }

    /// <summary>
    /// 创建影子
    /// </summary>
    protected virtual void InitShadow()
    {
        if (_objShadow == null)
        {
            _objShadow = Singleton<GameResMgr>.Instance.GetOwnerUIResourceObject("hero_shadow");
            _objShadow.transform.parent = transform;
            // Needs _resModel to be loaded already. The shadow is scaled to 1.5 times the model's
            // scale.
            _objShadow.transform.localScale = _resModel.transform.localScale * 1.5f;
        }
    }

    /// <summary>
    /// 检查死亡
    /// </summary>
    protected virtual void CheckDead()
    {

    }

    /// <summary>
    /// 创建名字板
    /// </summary>
    protected virtual void InitNameBar()
    {
    }


    public override void Update()
    {
        base.Update();

        // While bound to a bullet, the collision circle, the grid node, the facing and the
        // animation fade timer are frozen. Only the bullet and the behaviour tree advance.
        if (m_bindBullet != null)
        {
            UpdateBindBullet();
            if (_bhTreeMgr != null)
            {
                _bhTreeMgr.Update();
            }
        }
        else
        {
            // Counts time since the last PlayAction, up to the fade threshold.
            if (_startAnimTime < _stdAnimFadeTime) _startAnimTime += Time.deltaTime;

            if (_bhTreeMgr != null)
            {
                // 运行行为树
                _bhTreeMgr.Update();
            }

            if (m_circle != null)
            {
                m_circle.m_vec3Center = position;
            }

            UpdateNode();
            UpdateDirection();
        }
        
        // 更新阴影
        if (_objShadow != null)
        {
            // The shadow is lifted slightly above the character's position so it draws over the
            // ground.
            _objShadow.transform.position = position + new Vector3(0, 0.015f, 0);
        }
        UpdateForceSetPositionTime(); 
    }

    /// <summary>
    /// 更新方向
    /// </summary>
    protected virtual void UpdateDirection()
    {
        if (_resModel != null)
        {
            if (!this.rotation.Equals(_decQua))
            {
                float dif = Quaternion.Angle(_decQua, this.rotation);
                // Turns of less than 10 degrees snap straight to the target. Larger turns ease in
                // with Lerp: at 50 fps the factor is 15 × 0.02 = 0.3 of the way each frame.
                if (dif < 10)
                {
                    this.rotation = _decQua;
                }
                else
                {
                    this.rotation = Quaternion.Lerp(this.rotation, _decQua, 15 * Time.deltaTime); ;
                }
            }
        }
    }

    /// <summary>
    /// 设置转向
    /// </summary>
    /// <param name="dir"></param>
    public void SetMoveDirQuaternion(Vector3 dir)
    {
        // Sets only the target rotation; UpdateDirection turns toward it over the next frames.
        _decQua = Quaternion.LookRotation(dir);
    }

    public virtual float MoveSpeed
    {
        set { _moveSpeed = value; }
        get { return _moveSpeed; }
    }

    public float ModifyMoveSpeed
    {
        get { return _modifyMoveSpeed; }
        set { _modifyMoveSpeed = value; }
    }

    /// <summary>
    /// 刷新坐标
    /// </summary>
    protected virtual void UpdateNode()
    {
        int x = 0, z = 0;
        // Refreshes m_astarNode every frame, so grid lookups follow the current world position.
        Singleton<SceneInterface>.Instance.GetCell(position, ref x, ref z);

        m_astarNode = Singleton<SceneInterface>.Instance.GetAStarNode(x, z);
    }

    public FighterBHTreeData BHTreeData
    {
        get { return _bhTreeData; }
    }

    public BHTreeManager BHTreeMgr
    {
        get { return _bhTreeMgr; }
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="nextClipName"></param>
    public void PlayAction(string nextClipName)
    {
        // A new clip asked for soon after the last one gets a 0.01 s blend with a small start
        // offset, so quick changes of action don't blur. Otherwise a normal 0.1 s blend is used.
        if (_startAnimTime < _stdAnimFadeTime)
        {
            _animator.CrossFade(nextClipName, 0.01f, 0, 0.01f);
        }
        else {
            _animator.CrossFade(nextClipName, 0.1f);
        }

        // Update(0) applies the crossfade at once, without waiting for the next animator tick.
        _animator.Update(0);
        _startAnimTime = 0;
    }

    public Dictionary<string, Dictionary<SkinnedMeshRenderer, Material>> m_dicCachedMats = new Dictionary<string, Dictionary<SkinnedMeshRenderer, Material>>();
    /// <summary>
    /// 保存角色材质
    /// </summary>
    public void SaveCharacterCachedMat(bool isForce = false)
    {
        // Saves each skinned renderer's current material under "Character" so
        // OnChangeMat("Character") can restore it. With isForce, every cached entry is dropped and
        // the snapshot is taken again.
        if (!m_dicCachedMats.ContainsKey("Character") || isForce)
        {
            SkinnedMeshRenderer[] skins = transform.GetComponentsInChildren<SkinnedMeshRenderer>();

            if (skins != null && skins.Length > 0)
            {
                Dictionary<SkinnedMeshRenderer, Material> tempDic = new Dictionary<SkinnedMeshRenderer, Material>();
                for (int i = 0; i < skins.Length; i++)
                {
                    tempDic.Add(skins[i], skins[i].material);
                }
                if (isForce)
                {
                    m_dicCachedMats.Clear();
                }
                m_dicCachedMats.Add("Character",tempDic);
            }
        }
    }

    /// <summary>
    /// 保存场景材质
    /// </summary>
    private void SaveMatToCached(string name , Material mat)
    {
        // Every renderer in the entry points to the same material instance; Dispose relies on
        // this.
        SkinnedMeshRenderer[] skins = transform.GetComponentsInChildren<SkinnedMeshRenderer>();

        if (skins != null && skins.Length > 0)
        {
            Dictionary<SkinnedMeshRenderer, Material> tempDic = new Dictionary<SkinnedMeshRenderer, Material>();
            for (int i = 0; i < skins.Length; i++)
            {
                tempDic.Add(skins[i], mat);
            }
            m_dicCachedMats.Add(name, tempDic);
        }
    }

    /// <summary>
    /// 切换材质
    /// </summary>
    /// <param name="name"></param>
    public void OnChangeMat(string name)
    {
        // The first use of a name clones the shared cached material once for this character, so
        // later changes don't touch other characters. Later calls reuse the clone.
        Material mat = null;
        if (!m_dicCachedMats.ContainsKey(name))
        {
            Material cache = MaterialCacheMgr.Instance.GetCacheMaterial(name);
            mat = GameObject.Instantiate(cache) as Material;
            SaveMatToCached(name , mat);
        }

        Dictionary<SkinnedMeshRenderer, Material> dic;
        m_dicCachedMats.TryGetValue(name, out dic);

        if (dic != null && dic.Count > 0)
        {
            foreach (var item in dic.Keys)
            {
                item.material = dic[item];
            }
        }
    }

    public void SetShadowActive(bool bActive)
    {
        if (_objShadow != null)
            _objShadow.SetActive(bActive);
    }

    public void SetNameBarActive(bool bActive)
    {
		// Hero never switches its name bar on or off through this method.
		if (this is Hero){
			return;
		}
			
        if (_nameBar != null)
            _nameBar.SetActive(bActive);
    }

    /// <summary>
    /// 释放
    /// </summary>
    public override void Dispose()
    {
        // "Character" entries hold the renderers' own materials and are skipped. Every other entry
        // shares one cloned instance across all its renderers, so destroying the first value frees
        // the whole clone.
        foreach (var pair in m_dicCachedMats)
        {
            if (pair.Key == "Character") continue;
            foreach (var m in pair.Value.Values)
            {
                Object.Destroy(m);
                break;
            }
        }
		m_dicCachedMats.Clear();

        _animator = null;
        // 释放皮肤
        if (_avatar != null)
        {
            AvatarManager.Instance.Delete(_avatar);
            _avatar = null;
        }

        // 释放行为树
        if (_bhTreeMgr != null)
        {
            _bhTreeMgr.Dispose();
            _bhTreeMgr = null;
        }

        if (m_buffMgr != null)
        {
            m_buffMgr.Dispose();
            m_buffMgr = null;
        }

        _bhTreeData = null;

        if (_objShadow != null)
        {
            Object.DestroyImmediate(_objShadow);
            _objShadow = null;
        }

        base.Dispose();
    }

    /// <summary>
    /// 是否控制的角色Hero和自己是同一队
    /// </summary>
    public virtual bool IsSameTeamWithHero()
    {
        return false;
    }

    #region Test

    GameObject _testObj;

    public void UpdateTest()
    {
    }
    #endregion

    public void ReportMovePosition()
    {
        // Sends the position in hundredths, truncated toward zero. For example, x = 1.237 is sent
        // as 123.
        int intx = (int)(position.x * 100);
        int intz = (int)(position.z * 100);
        Singleton<BallCmdModel>.Instance.ReqFighterMove(BHTreeData.m_vectModifyMoveDir, intx, intz, Time.time);
    }

    public void ReportNextMovePosition(Vector3 nextPosition)
    {
        int intx = (int)(nextPosition.x * 100);
        int intz = (int)(nextPosition.z * 100);
        Singleton<BallCmdModel>.Instance.ReqFighterMove(BHTreeData.m_vectModifyMoveDir, intx, intz, Time.time);
    }

    private Vector3 _lastForcePos = Vector3.zero;
    private float _lastForceSetTime = 0;
    /// <summary>
    /// Moves both the transform and the collision circle. After a forced move, further forced moves
    /// less than 0.3 units away are ignored until UpdateForceSetPositionTime clears the timestamp,
    /// 0.5 s later. m_circle must already exist.
    /// </summary>
    public void ForceSetPosition(Vector3 pos)
    {
        double distance = ColliderMath2D.Distance(_lastForcePos.x, _lastForcePos.z, pos.x, pos.z);
        if (distance < 0.3f && _lastForceSetTime != 0) {//防止在条边来回抖动
            return;
        }
        this.position = pos;
        m_circle.m_vec3Center = pos;
        _lastForcePos = pos;
        _lastForceSetTime = Time.fixedTime;
    }
    public void UpdateForceSetPositionTime()
    {
        // Resetting the timestamp to 0 turns the distance filter off, so the next forced move
        // always applies.
        if (_lastForceSetTime != 0 && (Time.fixedTime - _lastForceSetTime) > 0.5) {
            _lastForceSetTime = 0;
        }
    }

    public virtual void ShowHelpStatu(bool value)
    {
    }

    public virtual void ShowSpeakStatu(bool value)
    {
        if (_nameBarTool == null) {
            return;
        }
        _nameBarTool.SetVolObjStatu(value);
    }

    public void HideDisplayObject()
    {
        if (transform != null) {
			transform.gameObject.SetActive (false);
		}
    }
    public void ShowDisplayObject()
    {
        if (transform != null)
        {
            transform.gameObject.SetActive(true);
        }
    }


    public virtual void ClearTuowei()
    {

    }
    public virtual void RefreshSoul(uint num = 0)
    {
    }
}
