/*
 * First-team prompt whose OK and Cancel buttons both call btnCallBack, passing true or false; the
 * caller sets that delegate after opening the panel.
 */
using UnityEngine;

using System;

class TeamPromptPanel : UIbase
{
    
    GameObject m_Button_Ok;
    GameObject m_Button_Cancel;
   
    /// <summary>
    /// It is invoked by reflection with one bool argument, so it must be a delegate taking a single
    /// bool and must be set before either button is clicked.
    /// </summary>
    public Delegate btnCallBack;

    public static bool CheckIsFirstTeam()
    {
        return LocalDataManager.UserTeamNum <= 0;
    }

    public override void Init()
    {
        base.Init();
        
        Transform tran = m_gameobj.transform;
        m_Button_Ok = tran.FindChild("Button_Ok").gameObject;
        m_Button_Cancel = tran.FindChild("Button_Cancel").gameObject;

        UIEventListener.Get(m_Button_Ok).onClick = delegate(GameObject obj)
        {
            btnCallBack.Method.Invoke(btnCallBack.Target, new System.Object[]{true});
        };

        UIEventListener.Get(m_Button_Cancel).onClick = delegate(GameObject obj)
        {
            btnCallBack.Method.Invoke(btnCallBack.Target, new System.Object[] { false });
        };
        
        
    }

    public override void ShowUI(string uiName, object arg = null)
    {
        base.ShowUI(uiName, arg);
        
    }

    public override void CloseUI()
    {
        base.CloseUI();
    }
}
