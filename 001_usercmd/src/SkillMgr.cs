/*
 * Lazily created singleton whose skill-cast hooks are all empty, so calling them has no effect.
 */
using UnityEngine;

/// <summary>
/// 遥控器管理器(控制了释放技能, 暂时不用)
/// </summary>
public class SkillMgr
{
    private static SkillMgr m_instance = null;
    public static SkillMgr Instance
    {
        get
        {
            // Created on first access of Instance.
            if (m_instance == null)
            {
                m_instance = new SkillMgr();
            }
            return m_instance;
        }
    }

    public void OnBeginSkill()
    {
        //开始读条
    }

    public void OnEndSkill()
    {
    }

    public void Update()
    {
        //计时读条
    }

    //请求技能释放
    public void ReqCastSkill()
    {
        //读条条取消,发送释放技能请求
    }
}
