/*
 * Shared OK/Cancel dialog. Init finds the buttons and labels, SetText fills the title and body,
 * and either button reports its choice to btnCallBack as a single bool before closing the panel.
 */
using System;
using UnityEngine;

class MsgBoxPanel : UIbase
{
    public GameObject m_Button_Ok;
    public GameObject m_Button_Cancel;
    public UILabel NoticeTitle;
    public UILabel Label_NoticeContent;
    /// <summary>
    /// Invoked by reflection with one bool argument, true for OK and false for Cancel, so the
    /// target method must take exactly one bool parameter.
    /// </summary>
    public Delegate btnCallBack = null;

    public override bool isShared
    {
        get
        {
            return true;
        }
    }

    public override void Init()
    {
        base.Init();
        Transform trans = m_gameobj.transform;
        m_Button_Ok = trans.FindChild("Button_Ok").gameObject;
        m_Button_Cancel = trans.FindChild("Button_Cancel").gameObject;
        //// 信息标题
        NoticeTitle = trans.FindChild("NoticeTitle").GetComponent<UILabel>();
        //// 信息内容
        Label_NoticeContent = trans.FindChild("ScrollView/Label_NoticeContent").GetComponent<UILabel>();
        UIEventListener.Get(m_Button_Ok).onClick = delegate(GameObject obj)
        {
            if (btnCallBack != null)
            {
                // The callback runs before CloseUI, so the panel is still open while it runs.
                btnCallBack.Method.Invoke(btnCallBack.Target, new object[] { true });
            }
            CloseUI();
        };
        UIEventListener.Get(m_Button_Cancel).onClick = delegate(GameObject obj)
        {
            if (btnCallBack != null)
            {
                btnCallBack.Method.Invoke(btnCallBack.Target, new object[] { false });
            }
            CloseUI();
        };

        m_Button_Ok.GetComponentInChildren<UILabel>().text = "确认";
        m_Button_Cancel.GetComponentInChildren<UILabel>().text = "取消";
    }

    public override void ShowUI(string uiName, object arg = null)
    {

        base.ShowUI(uiName, arg);

    }

    /// <summary>
    /// Sets only the texts; the callback is assigned separately through btnCallBack.
    /// </summary>
    public void SetText(string msg, string msgName = "提示")
    {
        NoticeTitle.text = msgName;
        Label_NoticeContent.text = msg;
    }

    public override void CloseUI()
    {
        base.CloseUI();
    }
}
