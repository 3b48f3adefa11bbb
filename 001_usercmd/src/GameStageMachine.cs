/*
 * Holds one LoginStage and one BattleStage, both created in Init, and forwards the per-frame
 * Update and LateUpdate to whichever one is current. ChangeStage ends the current stage before
 * beginning the next. Init must run first; otherwise every change leaves no current stage.
 */
using UnityEngine;

//游戏状态机

//第一级
public class GameStageMachine : Singleton<GameStageMachine>
{
    public enum StageType
    {
        None,
        Login,
        Battle
    }

    //用于标记当前状态机状态
    public StageType m_curStageType;

    //登陆状态
    public LoginStage m_loginStage;

    //战斗状态
    public BattleStage m_battleStage;

    //当前状态
    public GameStage m_curStage;

    public GameStageMachine()
        : base()
    {

    }

    public void Init()
    {
        m_loginStage = new LoginStage();
        m_battleStage = new BattleStage();
        m_curStageType = StageType.Login;
        m_curStage = m_loginStage;
    }

    public bool CheckStage(StageType type)
    {
        if (m_curStage == null)
        {
            return false;
        }
        return m_curStageType == type;
    }

    public void Update()
    {
        if (m_curStage != null)
        {
            m_curStage.Update();
        }
    }

    public void LateUpdate()
    {
        if (m_curStage != null)
        {
            m_curStage.LateUpdate();
        }
    }

    //改变当前状态
    public void ChangeStage(StageType type)
    {
        if (m_curStage != null)
        {
            // The type is cleared before End, so CheckStage reports no match while the old stage
            // tears down. On success it is set again only after Begin.
            m_curStageType = StageType.None;
            m_curStage.End();
            m_curStage = null;

        }
        switch (type)
        {
            case StageType.Login:
                m_curStage = m_loginStage;
                break;
            case StageType.Battle:
                m_curStage = m_battleStage;
                break;
        }
        // StageType.None, or a stage that Init has not created, leaves no current stage and the
        // type at None. Changing to the current type ends that stage and begins it again.
        if (m_curStage == null)
        {
            Debug.LogWarning("[GameStageMachine.Change() => can't find type " + type + " stage!!!!]");
            return;
        }
        if (m_curStage != null)
        {
            m_curStage.Begin();
            m_curStageType = type;
        }
    }
}
