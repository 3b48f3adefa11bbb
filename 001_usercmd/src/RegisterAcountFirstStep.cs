/*
 * First registration step: requires an 11-character phone number, asks the server to check it, and
 * passes it to m_nextAction only after a reply with RetCode 0. An empty field is ignored silently,
 * while any other wrong length shows a popup.
 */
using System;
using UnityEngine;
using usercmd;

/// <summary>
/// 第一步，输入手机号
/// </summary>
class RegisterAcountFirstStep : UIBaseView
{
    public System.Action<string> m_nextAction { get; set; }
    private GameObject _nextObj;
    private UIInput _phoneNumLabel;

    protected override void InitView()
    {
        base.InitView();

        _nextObj = _opLogicBase.GetGameObject("Button_Next");
        _phoneNumLabel = _opLogicBase.GetComponent<UIInput>("Input_Tel");

        UIEventListener.Get(_nextObj).onClick = OnNext;
    }

    private void OnNext(GameObject go)
    {
        if (_phoneNumLabel.value.Length == 0)
            return;
	   
        if (_phoneNumLabel.value.Length != 11)
        {
            Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("1628"), PopType.Common);
            return;
        }
        Action<RetErrorMsg> def = delegate(RetErrorMsg err)
		    {
				 if (err != null && err.RetCode == 0)
				 {
					 if(m_nextAction != null)
                        m_nextAction(_phoneNumLabel.value);
				 }
			};

        NetworkUpdater.instance.HttpAccoptCheckBindTel(def, _phoneNumLabel.value);
    }

    public override void Dispose()
    {
        base.Dispose();

        // After disposal the callback is null, so a late server reply no longer moves the panel to
        // step two.
        m_nextAction = null;
    }
}
