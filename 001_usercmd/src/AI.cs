/*
 * Runs a per-fighter behavior tree in which selector nodes for death, idle, move, skill and
 * control each read the shared FighterBHTreeData in DoCheck and return themselves when they apply,
 * or null otherwise. A selected node is driven through OnBegin, repeated Update calls and OnEnd.
 * FighterBHTreeData holds the state those checks read: the dead flag, the movement directions, the
 * server target and stop flag, the current skill ID and a control model set by buffs. The move and
 * control selectors hand per-frame motion to BHTreeMoveSequence, which either eases the fighter
 * toward the server target or moves it locally and reports predicted positions. BHTreeNodeBase
 * owns an optional FrameTick that Update advances and OnEnd and Dispose release, and its Dispose
 * recurses through the child nodes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 玩家行为树节点类 父类 此类为组合模式
/// </summary>
public class BHTreeNodeBase : IDisposable
{
    /// <summary>
    /// Child nodes owned by this node. Dispose disposes each of them and then sets the list to
    /// null.
    /// </summary>
    protected List<BHTreeNodeBase> _childList;
    private BHTreeNodeStatus _statu;
    /// <summary>
    /// Optional timer assigned by subclasses. Update advances it only while it is Enabled, and both
    /// OnEnd and Dispose dispose it and set it to null.
    /// </summary>
    protected FrameTick _tick;
    public BHTreeNodeBase()
    {
        _childList = new List<BHTreeNodeBase>();
    }

    public virtual void OnBegin()
    {
        _statu = BHTreeNodeStatus.Start;
    }
    public virtual void Update()
    {
        // The first Update after OnBegin moves the status from Start to Running. IsRunning treats
        // both values as running, so a node that has begun but not yet updated still counts as
        // running.
        if (_statu != BHTreeNodeStatus.Running)
        {
            _statu = BHTreeNodeStatus.Running;
        }
        if(_tick != null && _tick.Enabled)
            _tick.Update();
    }
    public virtual void OnEnd()
    {
        _statu = BHTreeNodeStatus.End;

        if (_tick != null)
        {
            _tick.Dispose();
            _tick = null;
        }

    }
    public virtual bool IsRunning
    {
        get
        {
            return _statu == BHTreeNodeStatus.Running ||
                   _statu == BHTreeNodeStatus.Start;
        }
    }
    /// <summary>
    /// After this call _childList is null, so a subclass that indexes _childList[0] in OnBegin or
    /// Update must not be run again.
    /// </summary>
    public virtual void Dispose()
    {
        _statu = BHTreeNodeStatus.Dispose;
        if (_childList != null)
        {
            foreach (BHTreeNodeBase childNode in _childList)
            {
                childNode.Dispose();
            }
            _childList.Clear();
            _childList = null;
        }
        if (_tick != null)
        {
            _tick.Dispose();
            _tick = null;
        }

    }
}
#region BHTreeData
/// <summary>
/// 决策树运行数据
/// </summary>
public class FighterBHTreeData
{
    /// <summary>
    /// 状态控制数据类
    /// </summary>
    public FighterCtrlDataModel m_ctrlDataModel
    {
        get;
        private set;
    }
    /// <summary>
    /// 死亡标识
    /// </summary>
    public bool m_blIsDead
    {
        get;
        private set;
    }

    /// <summary>
    /// 服务器碰撞修正标记
    /// </summary>
    public bool m_blIsSrvCollision
    {
        get;
        set;
    }
    /// <summary>
    /// 正常移动方向
    /// </summary>
    public Vector3 m_vectNormalMoveDir
    {
        get;
        private set;
    }

    /// <summary>
    /// 客户端修正碰撞后的移动方向
    /// </summary>
    public Vector3 m_vectModifyMoveDir
    {
        get;
        set;
    }

    /// <summary>
    /// 服务器修正碰撞后的移动方向
    /// </summary>
    public Vector3 m_vectCollisionMoveDir
    {
        get;
        set;
    }

    /// <summary>
    /// 当前移动速度
    /// </summary>
    public float m_fMoveSpeed = 6f;

    /// <summary>
    /// 服务器标记目标位置
    /// </summary>
    public Vector3 m_vectSvrTargetPos
    {
        get;
        set;
    }

    /// <summary>
    /// 服务器停止标志
    /// </summary>
    public bool m_blSrvStop
    {
        get;
        private set;
    }

    /// <summary>
    /// 所属角色
    /// </summary>
    private Fighter _fighter;

    /// <summary>
    /// 技能id信息 逻辑层使用 非普通攻击
    /// </summary>
    public UInt32 m_skillID
    {
        get;
        private set;
    }

    /// <summary>
    /// 服务器停止时的客户端坐标
    /// </summary>
    public Vector3 tempClientPosOnServer;


    /// <summary>
    /// _fighter must be set for SetMoveData, ReLife and SetSkillData, because all three dereference
    /// it.
    /// </summary>
    public FighterBHTreeData(Fighter fighter)
    {
        _fighter = fighter;
    }

    /// <summary>
    /// Leaves _fighter null. An instance built this way cannot use SetMoveData, ReLife, or
    /// SetSkillData with a configured skill ID.
    /// </summary>
    public FighterBHTreeData()
    {
        m_vectSvrTargetPos = Vector3.zero;
    }
    /// <summary>
    /// Records a server move target. For a server-driven fighter that is not stopping, both
    /// directions point from the current position to the target; for example, position (0,0,0) and
    /// target (3,0,4) give (0.6,0,0.8). A stop only raises the flag: the directions stay set until
    /// BHTreeMoveSequence.DoMove reaches the target and calls Stop.
    /// </summary>
    public void SetMoveData(Vector3 targetPos, bool isStop, TargetPosSetState state)
    {
        if (!isStop)
        {
            m_blSrvStop = false;
            if (_fighter.m_moveBySever || _fighter.m_moveForceByServer)
            {
                m_vectNormalMoveDir = (targetPos - _fighter.position).normalized;
                m_vectModifyMoveDir = m_vectNormalMoveDir;
            }
        }
        else
        {
            m_blSrvStop = true;
        }
        m_vectSvrTargetPos = targetPos;
    }
    /// <summary>
    /// 设置客户端移动数据[不使用位置预测]
    /// </summary>
    /// <param name="dir"></param>
    public void SetClientMoveData(Vector3 dir)
    {
        // Sets only the normal direction. m_vectModifyMoveDir, which IsMoving and DoClientMove
        // read, is left unchanged here.
        m_vectNormalMoveDir = dir;
    }

    /// <summary>
    /// 停止
    /// </summary>
    public void Stop()
    {
        // Zeroing the modified direction makes IsMoving false, which lets the idle selector's
        // DoCheck pass and the move selector's DoCheck fail.
        m_vectNormalMoveDir = Vector3.zero;
        m_vectModifyMoveDir = Vector3.zero;
    }

    /// <summary>
    /// 死亡
    /// </summary>
    public void SetDead()
    {
        // The dead flag is set first so that SetCtrlStatus keeps the control model null. Passing
        // skill ID 0 clears the skill, so the skill selector no longer applies.
        m_blIsDead = true;
        Stop();
        SetCtrlStatus(null);
        SetSkillData(0);
    }

    /// <summary>
    /// 重生
    /// </summary>
    public void ReLife()
    {
        // Clearing the flag makes the death selector's DoCheck fall through and lets SetCtrlStatus
        // accept values again. Only the normal direction is reset here.
        m_blIsDead = false;
        m_vectNormalMoveDir = Vector3.zero;
        _fighter.ShowDisplayObject();
        if (_fighter is Hero)
        {
            Hero hero = _fighter as Hero;
            hero.ShowHideArrow(true);
        }
    }

    /// <summary>
    /// 设置控制状态类
    /// </summary>
    /// <param name="value"></param>
    public void SetCtrlStatus(FighterCtrlDataModel value)
    {
        // The model is cleared before the dead check, so a dead fighter always ends up with no
        // control model, whatever value is passed in.
        m_ctrlDataModel = null;
        if (m_blIsDead)
            return;
        m_ctrlDataModel = value;
    }

    /// <summary>
    /// 设置当前释放技能
    /// </summary>
    /// <param name="skillID"></param>
    public void SetSkillData(UInt32 skillID)
    {
        // 0 clears the skill. A nonzero ID with no config, or with a SkillAction of 0, is ignored
        // and the previous skill stays. Switching from one active skill to a different one first
        // forces the tree back to Idle.
        if (skillID == 0)
        {
            m_skillID = 0;
            return;
        }
        SkillConfig cfg = SkillConfig.Get((int)skillID);
        if (cfg == null)
        {
            Debuger.LogWarning("[FighterBHTreeData.SetSkillData() => 技能释放未找到相应配置，技能ID:" + skillID + "]");
            return;
        }
        if (cfg.SkillAction == 0)
        {
            return;
        }
        if (m_skillID > 0 && m_skillID != skillID)
        {
            //如果在放技能-突进状态切技能,需要回到待机状态
            _fighter.BHTreeMgr.ChangeSelectorByType(BHTreeSelectorType.Idle);
        }
        m_skillID = skillID;
    }
   
    /// <summary>
    /// 判定是否正在移动
    /// </summary>
    /// <returns></returns>
    public bool IsMoving
    {
        get
        {
            // Reads the modified direction, not the normal one, so SetClientMoveData alone does
            // not change this result.
            return !MathUtil.IsZero(m_vectModifyMoveDir);
        }
    }
}


/// <summary>
/// 决策树公用状态数据类 和状态选择器:为复用而存在
/// </summary>
public class FighterCtrlDataModel
{
    public FighterCtrlDataModel()
    {
        m_ctrlAction = null;
    }

    /// <summary>
    /// 状态标识
    /// </summary>
    public string m_ctrlAction
    {
        // Action name that BHTreeCtrlSelector.OnBegin plays. When it is null, no action is played.
        get;
        set;
    }
}
/// <summary>
/// Applies while the fighter has a control model, such as one set by BuffExec.OnBegin. It plays the
/// model's action on begin and drives a move sequence while the fighter is moving.
/// </summary>
public class BHTreeCtrlSelector : BHTreeSelectorBase
{
    public BHTreeCtrlSelector(Fighter fighter)
        : base(fighter)
    {
        _selectorType = BHTreeSelectorType.Ctrl;
    }

    protected override void AddChild()
    {
        base.AddChild();
        // OnBegin and Update both rely on this sequence being at index 0.
        _childList.Add(new BHTreeMoveSequence(_fighter));
    }

    public override BHTreeSelectorBase DoCheck()
    {
        if (_fighter.BHTreeData.m_ctrlDataModel != null)
            return this;
        return null;
    }
    public override void OnBegin()
    {
        // DoCheck selects this node only when m_ctrlDataModel is non-null, and the model is
        // dereferenced here without a check.
        string actionName = _fighter.BHTreeData.m_ctrlDataModel.m_ctrlAction;
        if (actionName != null)
            _fighter.PlayAction(actionName);
        // The move sequence's OnBegin runs only if the fighter is moving when this node begins. A
        // move that starts later is updated without a fresh OnBegin.
        if (_fighter.BHTreeData.IsMoving)
             _childList[0].OnBegin();
        base.OnBegin();

    }
    public override void Update()
    {
        if (_fighter.BHTreeData.IsMoving)
            _childList[0].Update();
        base.Update();
    }
    public override void OnEnd()
    {
        base.OnEnd();
    }
}
#endregion

#region BHTreeSelector Define
public class BHTreeDeadSeletor : BHTreeSelectorBase
{
    /// <summary>
    /// Second timer that hides the fighter's display object. This class's Update advances it and
    /// OnEnd disposes it.
    /// </summary>
    FrameTick _hideTransframeTick;

    public BHTreeDeadSeletor(Fighter fighter)
        : base(fighter)
    {
        _selectorType = BHTreeSelectorType.Death;

    }
    public override BHTreeSelectorBase DoCheck()
    {
        if (_fighter.BHTreeData.m_blIsDead)
            return this;
        return base.DoCheck();
    }
    public override void OnBegin()
    {
        base.OnBegin();
        // Every fighter gets the hide timer. Only a Hero also plays the death sound, resets the
        // bomb and power numbers, hides its arrow and uses _tick for the dead panel.
        _fighter.PlayAction("3");
        //设置死亡动画
        if (_fighter is Hero)
        {
            _tick = new FrameTick(3.5f, OnShowDeadPanel, false, true);
            SoundManager.instance.PlayEffectSound(SoundType.Death);
            Singleton<BattleDataModel>.Instance.ReSetBombAndPowerNum();
            //删除箭头
            Hero hero = _fighter as Hero;
            hero.ShowHideArrow(false);
        }
        _hideTransframeTick = new FrameTick(5f, OnRemovePlayer, false, true);
    }

    private void OnRemovePlayer()
    {
        if (_fighter.transform != null)
            _fighter.HideDisplayObject();
    }

    private void OnShowDeadPanel()
    {
        if ( Singleton<BattleDataModel>.Instance.ShowDeadPanel )
            Singleton<UIManager>.Instance.ShowUI(GamePanelResName.HeroDead, null);
    }

    public override void Update()
    {
        if (_hideTransframeTick != null && _hideTransframeTick.Enabled)
            _hideTransframeTick.Update();
        base.Update();
    }
    public override void OnEnd()
    {
        if (_hideTransframeTick != null) _hideTransframeTick.Dispose();
        _hideTransframeTick = null;
        base.OnEnd();
    }



}
public class BHTreeIdleSeletor : BHTreeSelectorBase
{
    /// <summary>
    /// Accumulates frame time and wraps back to 0 once it passes 0.4.
    /// </summary>
    float offsetTime = 0;
    /// <summary>
    /// 移动制定动画
    /// </summary>
    private bool _isMoveAction = true;
    /// <summary>
    /// 待机制定动画
    /// </summary>
    private bool _isIdleAction = true;
    public BHTreeIdleSeletor(Fighter fighter)
          : base(fighter)
    {
        _selectorType = BHTreeSelectorType.Idle;
    }

    /// <summary>
    /// Applies only when the fighter is alive and m_vectModifyMoveDir is zero.
    /// </summary>
    public override BHTreeSelectorBase DoCheck()
    {
        if (_fighter.BHTreeData.m_blIsDead)
        {
            return null;
        }
        if (_fighter.BHTreeData.IsMoving)
        {
            return null;
        }
        return this;
    }


    public override void OnBegin()
    {
        // For the local hero with the joystick finger moved, plays action "2", the same action the
        // move selector plays, even though the fighter is not moving; otherwise it plays "1". The
        // two flags record which action was played last.
        if (JoyStickMgr.Instance.joystick.FingerMoved && _fighter == Singleton<PlayerMgr>.Instance.m_hero)
        {
            _fighter.PlayAction("2");
            _isMoveAction = true;
            _isIdleAction = false;
        }
        else
        {
            _fighter.PlayAction("1");
            _isMoveAction = false;
            _isIdleAction = true;
        }
        base.OnBegin();
    }

    public override void Update()
    {
        _fighter.UpdateTest();
        offsetTime += Time.deltaTime;
        if (offsetTime > 0.4f)
            offsetTime = 0f;
        // Replays an action only when the joystick state changes. When the current action already
        // matches, the early return also skips base.Update, so the status stays at Start and _tick
        // is not advanced.
        if (JoyStickMgr.Instance.joystick.FingerMoved && _fighter == Singleton<PlayerMgr>.Instance.m_hero)
        {
            if (_isMoveAction)
            {
                return;
            }
            _fighter.PlayAction("2");
            _isMoveAction = true;
            _isIdleAction = false;
        }
        else
        {
            if (_isIdleAction)
            {
                return;
            }
            _fighter.PlayAction("1");
            _isMoveAction = false;
            _isIdleAction = true;
        }
        base.Update();
    }
}
public class BHTreeMoveSeletor : BHTreeSelectorBase
{
    public BHTreeMoveSeletor(Fighter fighter)
                  : base(fighter)
    {
        _selectorType = BHTreeSelectorType.Move;
    }
    protected override void AddChild()
    {
        base.AddChild();
        _childList.Add(new BHTreeMoveSequence(_fighter));
    }

    /// <summary>
    /// A moving fighter selects this node; otherwise the base check returns null.
    /// </summary>
    public override BHTreeSelectorBase DoCheck()
    {
        if (_fighter.BHTreeData.IsMoving)
            return this;
        return base.DoCheck();
    }

    public override void OnBegin()
    {
        _fighter.PlayAction("2");
        // _currSequence is the single child added in AddChild, which Update then advances after
        // the base timer.
        _currSequence = _childList[0] as BHTreeSquenceBase;
        _currSequence.OnBegin();
        base.OnBegin();
    }
    public override void Update()
    {
        base.Update();
        if (_currSequence != null) _currSequence.Update();
    }
    public override void OnEnd()
    {
        // Ends every child, so a client-driven move sequence reports its final position.
        base.OnEnd();
        for (int i = 0; i < _childList.Count; i++)
        {
            _childList[i].OnEnd();
        }
    }
}
/// <summary>
/// The constructor stores the fighter before calling the virtual AddChild, so a subclass override
/// runs before that subclass's own constructor body and may rely only on _fighter.
/// </summary>
public class BHTreeSelectorBase : BHTreeNodeBase
{
    protected Fighter _fighter;
    protected BHTreeSquenceBase _currSequence;
    protected BHTreeSelectorType _selectorType;
    public BHTreeSelectorBase(Fighter fighter)
    {
        _fighter = fighter;
        _selectorType = BHTreeSelectorType.None;
        AddChild();
    }
    /// <summary>
    /// 子类初始化时进行子节点填充
    /// </summary>
    protected virtual void AddChild()
    {
    }
    public virtual BHTreeSelectorBase DoCheck()
    {
        return null;
    }
    public BHTreeSelectorType SelectorType
    {
        get { return _selectorType; }
    }
}
public class BHTreeSkillSelector : BHTreeSelectorBase
{
    SkillConfig _skillCfg;
    FrameTick _preFrameTick;
    /// <summary>
    /// 释放技能前摇已经过
    /// </summary>
    public bool m_blPreEnd
    {
        get;
        private set;
    }
    public BHTreeSkillSelector(Fighter fighter)
        : base(fighter)
    {
        _selectorType = BHTreeSelectorType.Skill;
    }

    public override BHTreeSelectorBase DoCheck()
    {
        // SetSkillData stores only IDs that have a config with a nonzero SkillAction. OnBegin
        // relies on this when it dereferences _skillCfg.
        if (_fighter.BHTreeData.m_skillID > 0)
            return this;
        return null;
    }

    public override void OnBegin()
    {
        m_blPreEnd = false;
        _skillCfg = SkillConfig.Get((int)_fighter.BHTreeData.m_skillID);
        _fighter.PlayAction(_skillCfg.SkillAction.ToString());
        // Two timers are created. _tick, built from SkillActTime, calls OnSkillActionEnd and is
        // advanced by base Update. _preFrameTick, built from ActMinTime, calls OnPreActionEnd and
        // is advanced in this class's Update.
        _tick = new FrameTick(_skillCfg.SkillActTime, OnSkillActionEnd, false, true);
        _preFrameTick = new FrameTick(_skillCfg.ActMinTime, OnPreActionEnd, false, true);
        //技能释放过程中用户指定会导致状态回退，得用服务器位置为目标位置来测冲锋技能
        if (_fighter.BHTreeData.m_skillID == 1005 && _fighter.m_moveBySever)
        {
            _fighter.BHTreeData.Stop();
        }
        base.OnBegin();
        if (_fighter is Hero)
        {
            if (_fighter.BHTreeData.m_skillID == 1011)
            {
                Singleton<CameraMgr>.Instance.OnHeroCameraShake();
            }
        }
    }

    /// <summary>
    /// Disposes its own timer before raising the flag. If the skill's EndMove is not 1 and the
    /// joystick finger has moved, the skill is cut short: the ID is cleared and the node ends.
    /// </summary>
    private void OnPreActionEnd()
    {
        if (_preFrameTick != null)
        {
            _preFrameTick.Dispose();
            _preFrameTick = null;
        }
        m_blPreEnd = true;
        if (_skillCfg != null && _skillCfg.EndMove != 1 && JoyStickMgr.Instance.joystick.FingerMoved)
        {
            OnSkillActionEnd();
            OnEnd();
        }
    }

    public override void Update()
    {
        base.Update();
        if (_preFrameTick != null && _preFrameTick.Enabled)
            _preFrameTick.Update();
    }

    /// <summary>
    /// Clearing the skill ID makes DoCheck fail, so another selector can take over. Nulling
    /// _skillCfg also stops OnPreActionEnd from cancelling the skill again.
    /// </summary>
    private void OnSkillActionEnd()
    {
        _fighter.BHTreeData.SetSkillData(0);
        _skillCfg = null;
    }

    public override void OnEnd()
    {
        base.OnEnd();
        if (_preFrameTick != null)
        {
            _preFrameTick.Dispose();
            _preFrameTick = null;
        }
    }
}
#endregion

#region BHTreeSequence Define
public class BHTreeMoveSequence : BHTreeSquenceBase
{
    public BHTreeMoveSequence(Fighter fighter) : base(fighter) { }
    /// <summary>
    /// 上次移动方向
    /// </summary>
    private Vector3 _lastMoveDir = Vector3.zero;
    float accelerateTime = 0.01f;                           //加速时间
    /// <summary>
    /// Reset at begin and after each report. DoClientMove reports once this value passes 0.1.
    /// </summary>
    float updateHeroMovePositionTimeOffset = 0.0f;          //用来控制玩家坐标更新时间间隔
    private float beginTime = 0.0f;
    private float accelerateFactor = 0;
    public override void OnBegin()
    {
        base.OnBegin();
        _lastMoveDir = Vector3.zero;
        // Server-driven fighters ease toward the server target. Otherwise the fighter moves
        // locally and reports its position immediately.
        if (_fighter.m_moveBySever || _fighter.m_moveForceByServer)
        {
            DoMove();
        }
        else
        {
            beginTime = Time.time;
            // With accelerateTime 0.01, this is sqrt(10), about 3.162, so accelerateFactor is
            // about 0.316.
            float accelerateDistance = Mathf.Sqrt(accelerateTime * 1000);
            accelerateFactor = 1 / accelerateDistance;
            updateHeroMovePositionTimeOffset = 0;
            _fighter.ReportMovePosition();
            DoClientMove();
        }
    }

    /// <summary>
    /// Uses distance bands. At 5 or more, the fighter lerps by 8*deltaTime, about 0.133 of the gap
    /// per frame at 60 fps. Above 0.02, it lerps by speed*deltaTime, which is 6/60 = 0.1 with the
    /// default speed. At 0.02 or less it snaps to the target and stops only if the server has
    /// flagged a stop; otherwise it holds position. Vector3.Lerp clamps t to 1, so a long frame
    /// cannot overshoot.
    /// </summary>
    private void DoMove()
    {
        _vectNetPos = _fighter.BHTreeData.m_vectSvrTargetPos;
        _vectCurPos = _fighter.position;
        _flSqrDistance = Vector3.Distance(_vectCurPos, _vectNetPos);
        Vector3 MoveDir = _vectNetPos - _vectCurPos;
        MoveDir.Normalize();
        float disOffset = _fighter.BHTreeData.m_fMoveSpeed * Time.deltaTime;
        if (_flSqrDistance >=5f)
        {
            _fighter.position = Vector3.Lerp(_vectCurPos, _vectNetPos, 8f * Time.deltaTime);
        }
        else if (_flSqrDistance > 0.15f)
        {
            _fighter.position = Vector3.Lerp(_vectCurPos, _vectNetPos, disOffset);

        }
        else if (_flSqrDistance > 0.02f)
        {
            _fighter.position = Vector3.Lerp(_vectCurPos, _vectNetPos, disOffset);
        }
        else
        {
            if (_fighter.BHTreeData.m_blSrvStop)//进入停止状态
            {
                _fighter.position = _vectNetPos;
                _fighter.BHTreeData.Stop();
            }
        }
    }


    /// <summary>
    /// Distance to the server target, computed by the last DoMove call.
    /// </summary>
    private float _flSqrDistance;

    private Vector3 _vectNetPos;
    private Vector3 _vectCurPos;
    private Vector3 _veloce = Vector3.zero;

    /// <summary>
    /// Takes the server collision direction when a server collision is flagged, otherwise the
    /// client-modified direction, and moves by direction * deltaTime * ModifyMoveSpeed.
    /// </summary>
    public void DoClientMove()
    {
        _lastMoveDir = _fighter.BHTreeData.m_blIsSrvCollision ? _fighter.BHTreeData.m_vectCollisionMoveDir : _fighter.BHTreeData.m_vectModifyMoveDir;
        float speed = _fighter.ModifyMoveSpeed;
        if (Time.time - beginTime >= accelerateTime)
        {
            speed = _fighter.ModifyMoveSpeed;
        }
        Vector3 curPos = _fighter.position + _lastMoveDir * Time.deltaTime * speed;
        _fighter.position = curPos;
        _fighter.UpdateTest();
        updateHeroMovePositionTimeOffset += Time.deltaTime;
        if (updateHeroMovePositionTimeOffset > 0.1 || JoyStickMgr.Instance.BigMoveChange)
        {
            // The ping value is divided by 1000 and capped at 0.12. With a value of 80, speed 6
            // and direction (1,0,0), the predicted point is 0.48 ahead; a value of 200 is capped,
            // giving 0.72.
            float pingTime = (float)Singleton<BallCmdModel>.Instance.m_pingTime / 1000;
            if (pingTime > 0.12f)
            {
                pingTime = 0.12f;
            }
            Vector3 serverNextPos = curPos + _lastMoveDir * pingTime * _fighter.ModifyMoveSpeed;
            // If the predicted point fails the collision check for the fighter's radius, the
            // current position is reported instead.
            if(CollisionCheckMgr.Instance.IsValidPosition(serverNextPos, _fighter.m_circle.m_fRadius))
            {
                _fighter.ReportNextMovePosition(serverNextPos);
            }
            else
            {
                _fighter.ReportMovePosition();
            }
            updateHeroMovePositionTimeOffset = 0;
            // The big-move flag is consumed here, so one joystick change triggers only one report.
            JoyStickMgr.Instance.BigMoveChange = false;
        }
    }

    public override void Update()
    {
        base.Update();
        if (_fighter.m_moveBySever || _fighter.m_moveForceByServer)
        {
            DoMove();
        }
        else
        {
            DoClientMove();
        }
    }
    public override void OnEnd()
    {
        // A client-driven fighter sends one last position report when the move sequence ends.
        base.OnEnd();
        _fighter.UpdateTest();
        if (!_fighter.m_moveBySever && !_fighter.m_moveForceByServer)
        {
            _fighter.ReportMovePosition();
        }
    }
}
public class BHTreeSquenceBase : BHTreeNodeBase
{
    protected Fighter _fighter;

    public BHTreeSquenceBase(Fighter fighter)
    {
        _fighter = fighter;
    }

    public virtual BHTreeSquenceBase DoCheck()
    {
        return null;
    }
}
#endregion
