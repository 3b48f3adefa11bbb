/*
 * Edits the signed-in user's account details: the account name, the password and a male/female
 * choice. The password and account-change buttons lead to other screens. Refresh fills the inputs
 * from UserInfoModel's detail info and derives the sex flag from it; the sex buttons keep _isMan
 * and the two flag sprites in step. Save sends the sex choice through HttpFillInfo and, on a zero
 * return code, logs in again with the entered account name and the stored password.
 */
using System;
using UnityEngine;
using usercmd;

internal class AccountRegView : UIBaseView
{
    private GameObject _accountModiObj;
    private GameObject _psdModiObj;
    private UIInput _accountInputLabel;
    private UIInput _psdInputLabel;


    private GameObject _saveObj;

    private GameObject _maleObj;
    private GameObject _maleFlagObj;

    private GameObject _womanObj;
    private GameObject _womanFlagObj;

    private RetDetailInfo _detailInfo;

    private UILabel _psdObjLabel;

    /// <summary>
    /// True for male. Refresh sets it from detail info Sex == 0, and it stays false until then.
    /// </summary>
    private bool _isMan;

    protected override void InitView()
    {
        base.InitView();
        _accountInputLabel = _opLogicBase.GetComponent<UIInput>("Input_account");
        _psdInputLabel = _opLogicBase.GetComponent<UIInput>("Input_Key");
        _accountModiObj = _opLogicBase.GetGameObject("Button_Update1");
        _psdModiObj = _opLogicBase.GetGameObject("Button_Update2");
        _saveObj = _opLogicBase.GetGameObject("Button_Save");

        _maleObj = _opLogicBase.GetGameObject("Button_Male");
        _maleFlagObj = _opLogicBase.GetGameObject("Sprite_Male");
        _womanObj = _opLogicBase.GetGameObject("Button_Woman");
        _womanFlagObj = _opLogicBase.GetGameObject("Sprite_Woman");

        _psdObjLabel = _opLogicBase.GetComponent<UILabel>("Label_Update2");

        UIEventListener.Get(_accountModiObj).onClick = OnModiAccount;
        UIEventListener.Get(_psdModiObj).onClick = OnModiPsd;
        UIEventListener.Get(_maleObj).onClick = OnSelectedMale;
        UIEventListener.Get(_womanObj).onClick = OnSelectedWomen;
        UIEventListener.Get(_saveObj).onClick = OnSave;
    }

    /// <summary>
    /// Trims both inputs in place before the request, so the relogin callback reads the trimmed
    /// account name.
    /// </summary>
    void OnSave(GameObject go)
    {
        // Sex code sent to the server: 0 for male, 1 for female, the same mapping that Refresh
        // reads back.
        var account = _isMan ? 0 : 1;
        _accountInputLabel.value = StrUtil.Trim(_accountInputLabel.value, true);
        _psdInputLabel.value = StrUtil.Trim(_psdInputLabel.value, true);
        Action<RetErrorMsg> cmd = (err) =>
        {
            if (err.RetCode == 0)
            {
                NetworkUpdater.instance.HttpReqLogo(OnLoginFinish, _accountInputLabel.value, LocalDataManager.PlayerPassword, 0);
            }
        };

        NetworkUpdater.instance.HttpFillInfo(cmd, "s", account, "n", 0, "pos", true);
    }

    /// <summary>
    /// Success needs a non-null login and no error. It then records the login, shows a notice and
    /// requests fresh detail info.
    /// </summary>
    public void OnLoginFinish(RetLoginMsg login, RetErrorMsg msg)
    {
        if (msg == null && login != null)
        {
            Singleton<PlayerHandle>.Instance.OnRecordIDAndAccountLogo(login, msg);
            Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("242"), PopType.Common);
            Singleton<UserInfoModel>.Instance.ReqUserDetailInfoData(true, null);
        }
    }

    /// <summary>
    /// Asks the server whether the account name may be changed; a null reply does nothing.
    /// </summary>
    void OnModiAccount(GameObject go)
    {
        Action<RetAskChangeAcc, RetErrorMsg> asdAction = (acc, err) =>
        {
            if (acc != null)
            {
                // Code 2 shows the remaining time taken from the reply and opens no screen.
                if (acc.ErrorCode == 2)
                {
                    //多少时间后解锁
                    Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("1969", QQMath.GetOneTime((uint)acc.RemainTime)), PopType.Common);
                    return;
                }

                // Code 1 maps to type 0, and every other code maps to type 1.
                int type = acc.ErrorCode == 1 ? 0 : 1;            //0表示可以去申请，1表示可以输入验证码
                Singleton<AccountModifyMgr>.Instance.ShowAccountModifyView(type);                 
            }
        };
        NetworkUpdater.instance.HttpAcceptAskChangeAccount(asdAction, NetworkUpdater.GetDeviceInfo());
    }

    /// <summary>
    /// Opens the create-password screen when the stored password passes
    /// LocalDataManager.isFirstPassword, otherwise the modify screen. Refresh uses the same test to
    /// pick the button label.
    /// </summary>
    void OnModiPsd(GameObject go)
    {
        if (LocalDataManager.isFirstPassword(LocalDataManager.PlayerPassword))
        {  
            Singleton<PasswordModifyMgr>.Instance.ShowCreatePassword();
        }
        else
        {
            Singleton<PasswordModifyMgr>.Instance.ShowModifyPassword();
        }
    }

    /// <summary>
    /// Clicking the sex that is already chosen does nothing; otherwise the flag flips and the
    /// sprites follow.
    /// </summary>
    void OnSelectedMale(GameObject go)
    {
        if (_isMan)
            return;

        _isMan = true;
        ShowSexStatu();
    }

    void OnSelectedWomen(GameObject go)
    {
        if (!_isMan)
            return;

        _isMan = false;
        ShowSexStatu();
    }

    void ShowSexStatu()
    {
        _maleFlagObj.SetActive(_isMan);
        _womanFlagObj.SetActive(!_isMan);
    }

    /// <summary>
    /// Reloads the form from the current detail info. The password field gets a fixed
    /// eight-character string, not the stored password.
    /// </summary>
    public override void Refresh()
    {
        base.Refresh();
        _detailInfo = Singleton<UserInfoModel>.Instance.m_retDetailInfo;
        _accountInputLabel.value = _detailInfo.Account;
        _isMan = _detailInfo.Sex == 0;
        _psdInputLabel.value = "00000000";

        if (LocalDataManager.isFirstPassword(LocalDataManager.PlayerPassword))
        {
            _psdObjLabel.text = LanguageManager.GetLanguage(4046);
        }
        else
        {
            _psdObjLabel.text = LanguageManager.GetLanguage(1982);
        }
        ShowSexStatu();
    }
}
