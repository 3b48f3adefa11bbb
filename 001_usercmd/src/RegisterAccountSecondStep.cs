/*
 * Second registration step: asks the server to text a verification code to the number from step
 * one, limits resending with a sixty-second countdown, and submits the code together with a
 * generated password. After the bind succeeds it logs in with that password and closes the
 * registration panel. The countdown state in _lastSendTime, _blIsWaiting, _lastPhoneNum and
 * _timerID persists across hide and show, so returning with the same number resumes the countdown
 * instead of sending a new code.
 */
using System;
using UnityEngine;
using usercmd;

/// <summary>
/// 第二部，输入验证码
/// </summary>
class RegisterAccountSecondStep : UIBaseView
{ 
    public System.Action m_backAction { get; set; }

    private UILabel _phoneNumLabel;
    private UIInput _keyInputLabel;
    private GameObject _backObj;
    private GameObject _finishObj;
    private UISprite _keyObj;
    private UILabel _keyWaitingLabel;
    private UILabel _keySendLabel;

    /// <summary>
    /// Seconds left before another code may be requested; reset to 60 when a send succeeds, when
    /// the countdown ends or when the phone number changes.
    /// </summary>
    private uint _lastSendTime = 60;
    private bool _blIsWaiting = false;
    private string _lastPhoneNum;
    private uint _timerID;

    protected override void InitView()
    {
        base.InitView();

        _phoneNumLabel = _opLogicBase.GetComponent<UILabel>("Label_Tel");
        _keyInputLabel = _opLogicBase.GetComponent<UIInput>("Input_VerifyCode");
        _backObj = _opLogicBase.GetGameObject("Button_Back");
        _finishObj = _opLogicBase.GetGameObject("Button_End");
        _keyObj = _opLogicBase.GetComponent<UISprite>("Button_Texted");
        _keyWaitingLabel = _opLogicBase.GetComponent<UILabel>("Land_TextedAgain");
        _keySendLabel = _opLogicBase.GetComponent<UILabel>("Land_Texted");

        UIEventListener.Get(_backObj).onClick = OnExitSecondStep;
        UIEventListener.Get(_keyObj.gameObject).onClick = OnKey;
        UIEventListener.Get(_finishObj).onClick = OnFinished;
    }

    private void OnKey(GameObject go)
    {
        if (_blIsWaiting)
            return;
        OnAskPhoneKey();
    }

    private void OnFinished(GameObject go)
    {
        // A code shorter than six characters is rejected with a popup and not sent.
        if (_keyInputLabel.value.Length < 6)
        {
            Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("1619"), PopType.Common);
            return;
        }

        //端玩随机密码
        string strRandom = (DateTime.Now).Subtract(DateTime.Parse("1970-1-1")).TotalMilliseconds.ToString() +
                           CreateRandomSuffix();
        // The password is the first 24 characters of a double MD5 over the elapsed milliseconds
        // text plus a 32-character hex suffix from CreateRandomSuffix. The bind request receives
        // the MD5 of this password, while the login below uses the password itself.
        string passwordStr = SecretInfo.ToMd5(SecretInfo.ToMd5(strRandom)).Substring(0, 24);
        
        Action<RetErrorMsg> def = delegate(RetErrorMsg err)
        {
            if (err != null && err.RetCode == 0)
            {
                Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("4404"), PopType.Common);
                // Login runs only after a reply with RetCode 0; a null or failing reply does
                // nothing.
                NetworkUpdater.instance.HttpReqLogo(OnLoginFinish, LocalDataManager.PlayerAccount, passwordStr, 0);
            }
        };
        NetworkUpdater.instance.HttpAccoptBindTel(def, _keyInputLabel.value, NetworkUpdater.GetDeviceInfo(), _lastPhoneNum, SecretInfo.ToMd5(passwordStr));
    }

    private static string CreateRandomSuffix()
    {
        byte[] bytes = new byte[16];
        new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(bytes);
        return BitConverter.ToString(bytes).Replace("-", string.Empty);
    }

    private void OnLoginFinish(usercmd.RetLoginMsg login, usercmd.RetErrorMsg msg)
    {
        if (msg == null && login != null)
        {
            Singleton<PlayerHandle>.Instance.OnRecordIDAndAccountLogo(login, msg);
            LocalDataManager.AddFirstPassword(LocalDataManager.PlayerPassword);
            Singleton<UIManager>.Instance.CloseUI(GamePanelResName.Register);
            Singleton<UserInfoModel>.Instance.ReqUserDetailInfoData();
        }
    }

    public override void Show(object arg = null)
    {
        base.Show(arg);

        // A different phone number resets the countdown, so a code for the new number can be
        // requested at once.
        if (this._lastPhoneNum != arg.ToString())
        {
            this._lastPhoneNum = arg.ToString();
            _lastSendTime = 60;
            _blIsWaiting = false;
        }
        
        this._phoneNumLabel.text = "+86 " + _lastPhoneNum;
        CheckKeyObj();
        _keyWaitingLabel.text = _lastSendTime.ToString() + "秒后重发" ;

        // When no countdown is running, a code is requested immediately on show; otherwise only
        // the timer is restarted so the countdown resumes.
        if (!_blIsWaiting)
            OnAskPhoneKey();
        else
            StartTimer();
    }

    private void StartTimer()
    {
        // Any earlier timer is removed first so that a single one-second tick drives the
        // countdown.
        if (_timerID > 0)
            TimerHeap.DelTimer(_timerID);
        _timerID = TimerHeap.AddTimer(0, 1000, CDSendTime);
    }

    private void OnAskPhoneKey()
    {
        Action<RetErrorMsg> def = delegate(RetErrorMsg err)
        {
            if (err != null && err.RetCode == 0)
            {
                // The countdown starts only after the server confirms the send; a failed request
                // leaves the send button enabled.
                _lastSendTime = 60;
                this.StartTimer();
                _blIsWaiting = true;
                CheckKeyObj();
                Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("1625"), PopType.Common);
            }
        };
        
        NetworkUpdater.instance.HttpAccoptAskBindCode(def, _lastPhoneNum);
    }

    private void CheckKeyObj()
    {
        if (_blIsWaiting)
        {
            _keyWaitingLabel.gameObject.SetActive(true);
            _keySendLabel.gameObject.SetActive(false);
            // While waiting, the send button's collider is disabled so it cannot be tapped, and
            // its sprite changes to the disabled look.
            _keyObj.gameObject.GetComponent<BoxCollider>().enabled = false;
            _keyObj.spriteName = "btn_02_disabled";
        }
        else
        {
            _keyWaitingLabel.gameObject.SetActive(false);
            _keySendLabel.gameObject.SetActive(true);
            _keyObj.gameObject.GetComponent<BoxCollider>().enabled = true;
            _keyObj.spriteName = "btn_02_normal";
        }
    }
    private void CDSendTime()
    {
        // Each tick lowers the count by one and shows it. Starting from 60, the label shows 59
        // down to 0, and the 61st tick stops the timer and re-enables the send button.
        if (_lastSendTime <= 0)
        {
            _lastSendTime = 60;
            _blIsWaiting = false;
            TimerHeap.DelTimer(_timerID); ;
            CheckKeyObj();
        }
        else
        {
            --_lastSendTime;
            _keyWaitingLabel.text = _lastSendTime.ToString() + "秒后重发";
        }
    }

    private void OnExitSecondStep(GameObject go)
    {
        if (m_backAction != null)
            m_backAction();
    }

    public override void Dispose()
    {
        base.Dispose();

        // Stops the countdown so that the timer does not call into the disposed view.
        if (_timerID > 0)
            TimerHeap.DelTimer(_timerID);
        _timerID = 0;
        m_backAction = null;
    }
}
