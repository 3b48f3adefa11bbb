/*
 * Handles changing and creating a password. PasswordModifyMgr creates each dialog once from its
 * prefab on the first request and reuses that instance afterwards. ModifyPassword first checks the
 * old password locally against the stored value, then sends that stored value with the MD5 of the
 * new password. CreatePassword sends the same request from a single input. After the server
 * accepts, each dialog logs in again with the new password as typed and, on success, closes,
 * records the login, shows a message and refreshes user detail data.
 */
using System;
using UnityEngine;
using usercmd;

public class PasswordModifyMgr:Singleton<PasswordModifyMgr> 
{
    /// <summary>
    /// 修改密码
    /// </summary>
    private ModifyPassword _modifyPsd;
    /// <summary>
    /// 创建密码
    /// </summary>
    private CreatePassword _createPsdView;

    /// <summary>
    /// 展示修改密码
    /// </summary>
    public void ShowModifyPassword()
    {
        // The prefab is loaded and bound only on the first call. Later calls show the same
        // instance, so widget contents persist between openings unless Show resets them.
        if (_modifyPsd == null)
        {
            _modifyPsd = new ModifyPassword();
            GameObject prefabObj = Singleton<GameResMgr>.Instance.GetUIPrefabByName("Pop_ChangePasswordPanel", false);
            _modifyPsd.SetDisplayObject(prefabObj);
        }
        _modifyPsd.Show();
    }

    /// <summary>
    /// 展示创建密码
    /// </summary>
    public void ShowCreatePassword()
    {
        if (_createPsdView == null)
        {
            _createPsdView = new CreatePassword();
            GameObject prefabObj = Singleton<GameResMgr>.Instance.GetUIPrefabByName("Pop_CreatePasswordPanel", false);
            
            _createPsdView.SetDisplayObject(prefabObj);
        }
        _createPsdView.Show();
    }

}

/// <summary>
/// Two-page dialog: _intCurStep 0 is the old-password page, and any other value is the new-password
/// page.
/// </summary>
class ModifyPassword : UIBaseView
{
    private int _intCurStep;
    private UIInput _oldPsdLabel;
    private GameObject _stepOneObj;
    private GameObject _stepTwoObj;
    private UIInput _newPsdLabel;
    private GameObject _nextBtnObj;
    private UILabel _nextBtnLabel;
    private GameObject _closeObj;
    private UILabel _titleLabel;


     protected override void InitView()
     {
         base.InitView();

         _oldPsdLabel = _opLogicBase.GetComponent<UIInput>("Input_KeyOne");
         _stepOneObj = _opLogicBase.GetGameObject("GameObj_PageOne");
         _stepTwoObj = _opLogicBase.GetGameObject("GameObj_PageTwo");
         _newPsdLabel = _opLogicBase.GetComponent<UIInput>("Input_KeyTwo");
         _nextBtnObj = _opLogicBase.GetGameObject("Button_Nex");
         _nextBtnLabel = _opLogicBase.GetComponent<UILabel>("Label_Nex");
         _closeObj = _opLogicBase.GetGameObject("Button_OFF");
         _titleLabel = _opLogicBase.GetComponent<UILabel>("Label_Title");

         UIEventListener.Get(_nextBtnObj).onClick = OnNext;
         UIEventListener.Get(_closeObj).onClick = OnClose;
     }

    /// <summary>
    /// 关闭
    /// </summary>
    /// <param name="go"></param>
    private void OnClose(GameObject go)
    {
        Singleton<UIManager>.Instance.RemoveChild(DisplayObject, true);
    }

    /// <summary>
    /// 下一步
    /// </summary>
    /// <param name="go"></param>
    private void OnNext(GameObject go)
    {
        if (_intCurStep == 0)
        {
            // The check is local: the MD5 of the typed text must equal the stored password value.
            // A null or empty stored value lets any input through to step 1.
            if (SecretInfo.ToMd5(_oldPsdLabel.value) == LocalDataManager.PlayerPassword || string.IsNullOrEmpty(LocalDataManager.PlayerPassword))
            {
                _intCurStep = 1;
                ShowStepView();
            }
            else
            {
                Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage(4399), PopType.Common);
                return;
            }
        }
        else
        {
            
            // CheckPassword is also given the account; when it fails this method returns without
            // showing anything itself.
            if (!StrUtil.CheckPassword(LocalDataManager.PlayerAccount, _newPsdLabel.value))
            {
                return;
            }

            // On acceptance (non-null err with RetCode 0) it logs in again, passing the typed new
            // password rather than its hash.
            Action<RetErrorMsg> changedpasswdCB = delegate(RetErrorMsg err)
            {
                if (err != null && err.RetCode == 0)
                {
                    NetworkUpdater.instance.HttpReqLogo(OnLoginFinish, LocalDataManager.PlayerAccount, _newPsdLabel.value, 0);
                }
            };

            // The stored password value is the old credential and the MD5 of the new input is the
            // replacement.
            NetworkUpdater.instance.HttpAccoptChangePasswd(changedpasswdCB, LocalDataManager.PlayerPassword,  SecretInfo.ToMd5(_newPsdLabel.value));
        }
        
    }

     /// <summary>
     /// Success needs a null error and a non-null login. The dialog closes before the login is
     /// recorded and the user detail refresh is requested.
     /// </summary>
     public void OnLoginFinish(RetLoginMsg login, RetErrorMsg msg)
     {
         if (null == msg && null != login)
         {
             OnClose(null);
             Singleton<PlayerHandle>.Instance.OnRecordIDAndAccountLogo(login, msg);
             Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage(4402), PopType.Common);
             Singleton<UserInfoModel>.Instance.ReqUserDetailInfoData(true, null);
         }
     }
     public override void Show(object arg = null)
     {
        base.Show(arg);
        // Resets to the first page and clears both inputs on each opening, because the manager
        // reuses one instance.
        _intCurStep = 0;
        _oldPsdLabel.value = string.Empty;
        _newPsdLabel.value = string.Empty;
        ShowStepView(); 
        Singleton<UIManager>.Instance.AddChild(DisplayObject);
     }

     /// <summary>
     /// Toggles the two pages and sets the title and button text for the current step.
     /// </summary>
     private void ShowStepView()
     {
         if (_intCurStep == 0)
         {
             _stepOneObj.SetActive(true);
             _stepTwoObj.SetActive(false);
             _titleLabel.text = "修改密码(1/2)";
             _nextBtnLabel.text = "下一步";
         }
         else
         {
             _stepOneObj.SetActive(false);
             _stepTwoObj.SetActive(true);
             _titleLabel.text = "修改密码(2/2)";
             _nextBtnLabel.text = "确定";
         }
     }
}

/// <summary>
/// Single-input dialog that sets a password without asking for the old one.
/// </summary>
class CreatePassword : UIBaseView
{
    /// <summary>
    /// 关闭
    /// </summary>
    private GameObject _closeObj;
    /// <summary>
    /// 确认修改
    /// </summary>
    private GameObject _okObj;

    private UIInput _inputLabel;


    protected override void InitView()
     {
         base.InitView();

         _closeObj = _opLogicBase.GetGameObject("Button_OFF");
         _okObj = _opLogicBase.GetGameObject("Button_Enter");
         _inputLabel = _opLogicBase.GetComponent<UIInput>("Input_Account");

         UIEventListener.Get(_closeObj).onClick = OnClose;
         UIEventListener.Get(_okObj).onClick = OnChangePsd;

     }

    /// <summary>
    /// 关闭
    /// </summary>
    /// <param name="go"></param>
    private void OnClose(GameObject go)
    {
        Singleton<UIManager>.Instance.RemoveChild(DisplayObject, true);
    }

    /// <summary>
    /// 修改密码
    /// </summary>
    /// <param name="go"></param>
    private void OnChangePsd(GameObject go)
    {
        // Returns silently when CheckPassword rejects the input for this account.
        if (!StrUtil.CheckPassword(LocalDataManager.PlayerAccount, _inputLabel.value))
        {
            return;
        }

        Action<RetErrorMsg> changedpasswdCB = delegate(RetErrorMsg err)
        {
            if (err != null && err.RetCode == 0)
            {
                NetworkUpdater.instance.HttpReqLogo(OnLoginFinish, LocalDataManager.PlayerAccount, _inputLabel.value, 0);
            }
        };

        // Same request as in ModifyPassword: the stored value as the old credential and the MD5 of
        // the input as the new one; on acceptance the callback logs in with the plain input.
        NetworkUpdater.instance.HttpAccoptChangePasswd(changedpasswdCB, LocalDataManager.PlayerPassword, SecretInfo.ToMd5(_inputLabel.value));

    }
    /// <summary>
    /// Same success handling as ModifyPassword: close, record the login, show the message, refresh
    /// detail data.
    /// </summary>
    public void OnLoginFinish(RetLoginMsg login, RetErrorMsg msg)
    {
        if (null == msg && null != login)
        {
            OnClose(null);
            Singleton<PlayerHandle>.Instance.OnRecordIDAndAccountLogo(login, msg);
            Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage(4402), PopType.Common);
            Singleton<UserInfoModel>.Instance.ReqUserDetailInfoData(true, null);
        }
    }

    /// <summary>
    /// Unlike ModifyPassword.Show, this leaves the input's previous text in place.
    /// </summary>
    public override void Show(object arg = null)
    {
        base.Show(arg);
        Singleton<UIManager>.Instance.AddChild(DisplayObject);
    }

        
}
