    /*
     * Drives the account login dialog: it binds four buttons and two text inputs, clears the
     * inputs each time it opens, and sends either the typed credentials or an empty guest request
     * through NetworkUpdater.HttpReqLogo. Both kinds of request share OnLoginFinish, which records
     * the reply with PlayerHandle and closes the dialog only on success. The forgot-password
     * button hands off to AccountLoginMgr and then closes this dialog.
     */
    using System;
    using UnityEngine;

    /// <summary>
    /// 账号登录界面
    /// </summary>
    class AccountLoginView : UIBaseView
    {
        GameObject _closeObj;
        GameObject _loginObj;
        GameObject _vistorObj;
        GameObject _findObj;
        UIInput _accountLabel;
        UIInput _psdLabel;

        public AccountLoginView()
            : base()
        { }

        protected override void InitView()
        {
            base.InitView();
            // These lookups run when SetDisplayObject calls InitView; the names must exist in the
            // bound prefab, since the click bindings below use whatever objects these calls
            // return.
            _closeObj = _opLogicBase.GetGameObject("Button_OFF");
            _loginObj = _opLogicBase.GetGameObject("Button_Logon");
            _vistorObj = _opLogicBase.GetGameObject("Button_Guest");
            _findObj = _opLogicBase.GetGameObject("Button_Forget");
            _accountLabel = _opLogicBase.GetComponent<UIInput>("Input_UserName");
            _psdLabel = _opLogicBase.GetComponent<UIInput>("Input_Key");
            UIEventListener.Get(_closeObj).onClick = OnExit;
            UIEventListener.Get(_loginObj).onClick = OnAccountLogin;
            UIEventListener.Get(_vistorObj).onClick = OnVisitor;
            UIEventListener.Get(_findObj).onClick = OnFindObj;
        }

        /// <summary>
        /// 打开用户名或密码登录界面
        /// </summary>
        public override void Show(object arg = null)
        {
            base.Show(arg);
            // Cleared on every opening so credentials typed earlier never carry over.
            _accountLabel.value = string.Empty;//用户名文本
            _psdLabel.value = string.Empty;//密码文本
            Singleton<UIManager>.Instance.AddChild(DisplayObject);
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void OnExit(GameObject go)
        {
            Singleton<UIManager>.Instance.RemoveChild(DisplayObject, true);
        }

        /// <summary>
        /// 账号登录
        /// </summary>
        private void OnAccountLogin(GameObject go)
        {
            // Only the account name is checked, and before trimming; the trimmed name is written
            // back to the input and sent, while the password goes as typed and the last argument
            // is 0.
            if (string.IsNullOrEmpty(_accountLabel.value))
            {
                return;
            }

            _accountLabel.value = StrUtil.Trim(_accountLabel.value, true);
            NetworkUpdater.instance.HttpReqLogo(OnLoginFinish, _accountLabel.value, _psdLabel.value, 0);
        }

        /// <summary>
        /// 游客登录
        /// </summary>
        private void OnVisitor(GameObject go)
        {
            // Guest login sends empty credentials with last argument 1 instead of 0 and shares the
            // same completion callback.
            NetworkUpdater.instance.HttpReqLogo(OnLoginFinish, string.Empty, string.Empty, 1);
        }

        /// <summary>
        /// 登录成功後回調
        /// </summary>
        private void OnLoginFinish(usercmd.RetLoginMsg login, usercmd.RetErrorMsg msg)
        {
            //保存记录
            if (null == msg && null != login)
            {
                // Success needs no error message and a non-null login reply; in any other case the
                // dialog stays open for another try.
                Singleton<PlayerHandle>.Instance.OnRecordIDAndAccountLogo(login, msg);
                OnExit(null);
            }
        }

        private void OnFindObj(GameObject go)
        {
            // The find-password view is shown before this dialog is removed.
            Singleton<AccountLoginMgr>.Instance.ShowFindPassword();
            OnExit(null);
        }
    }
