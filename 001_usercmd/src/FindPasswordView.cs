//FindPassword
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using usercmd;

/// <summary>
/// A popup where the user enters a phone number, requests a verification code and sets a new
/// password. After a successful reset it logs in with the account name the server returned.
/// </summary>
class FindPasswordView : UIBaseView
{
    private GameObject _closeBtn;
    private GameObject _sureBtn;
    private UISprite _keyNumSprite;
    private UILabel _waitingLabel;
    private UILabel _sendLabel;

    private UIInput _phoneNumLabel;
    private UIInput _keyNumLabel;
    private UIInput _psdNumLabel;
    /// <summary>
    /// Filled only from a successful /rstpswd reply, and then used as the login name for the
    /// automatic login.
    /// </summary>
    private string returnAccount = string.Empty;
    private bool _blIsWaiting = false;
    /// <summary>
    /// Zero means no countdown timer has been added yet; the code checks it before each DelTimer
    /// call.
    /// </summary>
    private uint _timerID;
    /// <summary>
    /// Seconds left before another code may be requested; it counts down by one on each timer tick,
    /// starting from 60.
    /// </summary>
    private uint _lastSendTime = 60;

    public FindPasswordView()
        : base()
    {
    }

    protected override void InitView()
    {
        base.InitView();

        _closeBtn = _opLogicBase.GetGameObject("Button_OFF");
        _sureBtn = _opLogicBase.GetGameObject("Button_Land");
        _keyNumSprite = _opLogicBase.GetComponent<UISprite>("Button_Texted");
        _waitingLabel = _opLogicBase.GetComponent<UILabel>("Land_TextedAgain");
        _sendLabel = _opLogicBase.GetComponent<UILabel>("Land_Texted");

        _phoneNumLabel = _opLogicBase.GetComponent<UIInput>("Input_Tel");
        _keyNumLabel = _opLogicBase.GetComponent<UIInput>("Input_VerifyCode");
        _psdNumLabel = _opLogicBase.GetComponent<UIInput>("Input_Key");

        // Handlers are assigned with =, so each replaces any handler already set on the same
        // object.
        UIEventListener.Get(_closeBtn).onClick = OnExit;
        UIEventListener.Get(_sureBtn).onClick = OnSure;
        UIEventListener.Get(_keyNumSprite.gameObject).onClick = OnAskKey;
    }

    private void OnExit(GameObject go)
    {
        // Removes the popup from the UI and stops any running countdown, because the timer would
        // otherwise keep writing to the label of a hidden view.
        Singleton<UIManager>.Instance.RemoveChild(this.DisplayObject);
        if (_timerID > 0)
            TimerHeap.DelTimer(_timerID);
    }

    private void OnSure(GameObject go)
    {
        // The trimmed password is written back into the input, so the hash that is sent and the
        // later login both use the same text.
        _psdNumLabel.value = StrUtil.Trim(_psdNumLabel.value);
        if (!StrUtil.CheckPassword(string.Empty, _psdNumLabel.value))
            return;

        // Checks run in this order: password rule, then a phone number of exactly 11 characters,
        // then a code of at least 6 characters. A failed phone or code check shows a localized
        // message and stops.
        if (_phoneNumLabel.value.Length != 11)
        {
            Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("1622"), PopType.Common);
            return;
        }
        if (_keyNumLabel.value.Length < 6)
        {
            Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("1619"), PopType.Common);
            return;
        }

        // Runs only when the server answers with Err 0. By then HttpRequest has stored
        // returnAccount, which the automatic login uses together with the plain new password.
        Action call = delegate
        {//弹出密码修改成功提示
            Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("242"), PopType.Common);
            //修改成功以后 自动登陆修改后的账号
            NetworkUpdater.instance.HttpReqLogo(OnLoginFinish, returnAccount, _psdNumLabel.value);
			OnExit(null);
		};
		// The arguments after the callback are name/value pairs. The password is sent as an MD5
		// hash.
		MainEntry.Instance.StartCoroutine(HttpRequest("/rstpswd", call
            , "d", NetworkUpdater.GetDeviceInfo(), "p", (SecretInfo.ToMd5(_psdNumLabel.value)), "tel", (_phoneNumLabel.value), "code", (_keyNumLabel.value)));
    }
    private void OnLoginFinish(RetLoginMsg login, RetErrorMsg msg)
    {
        // Records the ID and account only when there is no error and a login message came back,
        // then closes the popup.
        if (msg == null && login != null)
        {
            //收到登陆消息 打开主页
            Singleton<PlayerHandle>.Instance.OnRecordIDAndAccountLogo(login, msg);
			OnExit(null);
		}
    }

    /// <summary>
    /// Coroutine that appends head to the login server base, adds the arguments as name/value
    /// pairs, waits for the reply and parses it as JSON. Err 0 runs ok. Any other code goes to the
    /// shared error tips.
    /// </summary>
    IEnumerator HttpRequest(string head, Action ok, params object[] args)
    {
        string url = NetworkUpdater.LoginServer + head;
        MForm form = new MForm(url);
        // A trailing unpaired argument is dropped. For example, with 5 args argLen is 2, so
        // args[4] is never added.
        int argLen = (int)(args.Length / 2);
        for (int i = 0; i < argLen; i++)
        {
            form.AddField(args[i * 2].ToString(), args[i * 2 + 1].ToString());
        }
        WWW www = new WWW(form.ToUString());

		Debuger.Log("[请求]" + url);
        yield return www;
		if (www.error == null && www.text != null)
        {

            Debuger.Log("[请求返回]" + www.text);
			JsonData json = null;
			json = JsonMapper.ToObject(www.text);
			UInt32 code = UInt32.Parse(json["Err"].ToString());
			// Only the password-reset endpoint returns an account name to keep.
			if (head == "/rstpswd" && code == 0)
			{
				returnAccount = json["Account"].ToString();
			}
			if (code != 0)
            {
				usercmd.RetErrorMsg msg = null;
				// A substring search of the raw reply text decides whether a Params value is read
				// and attached to the error message.
				if (www.text.Contains("Params"))
				{
					msg = new usercmd.RetErrorMsg();
					msg.RetCode = code;
					msg.Params = UInt32.Parse(json["Params"].ToString());
				}
				NetworkUpdater.ErrCodeTips(code, msg);
                
			}
            else
            {
                if (ok != null) ok();
            }
        }
        else
        {
            Debuger.Log("[请求返回]" + www.error);
        }
        www.Dispose();
    }

    /// <summary>
    /// Asks the server to text a code to the entered number. This is rejected locally unless the
    /// number has exactly 11 characters.
    /// </summary>
    private void OnAskKey(GameObject go)
    {
        string phoneNum = _phoneNumLabel.value;
        if (phoneNum.Length != 11)
        {
            Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("1622"), PopType.Common);
            return;
        }

        {
            // On success the countdown restarts at 60, any earlier timer is replaced by a new one,
            // and the send button switches to its waiting look.
            Action call = delegate
            {//弹出验证码发送成功提示
                Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("1625"), PopType.Common);
                _lastSendTime = 60u;
                _blIsWaiting = true;
                if (_timerID > 0)
                    TimerHeap.DelTimer(_timerID);
                _timerID = TimerHeap.AddTimer(0u, 1000, CDSendTime);
                CheckKeyObj();
            };
            MainEntry.Instance.StartCoroutine(HttpRequest("/nauthcode", call, "d", NetworkUpdater.GetDeviceInfo(), "tel", (phoneNum)));
        }
    }
    /// <summary>
    /// Each tick lowers the counter and shows it. For example, starting from 60 the label reads 59,
    /// 58 … 0. The next tick finds 0, resets the counter to 60, clears waiting, deletes the timer
    /// and restores the send button.
    /// </summary>
    private void CDSendTime()
    {
        if (_lastSendTime <= 0)
        {
            _lastSendTime = 60;
            _blIsWaiting = false;
            TimerHeap.DelTimer(_timerID);
            CheckKeyObj();
            return;
        }
        _lastSendTime--;
        _waitingLabel.text = _lastSendTime.ToString() + "秒后重发";
    }
    /// <summary>
    /// Keeps the send button in step with _blIsWaiting. While waiting, the countdown label is
    /// shown, the collider is off so clicks are ignored, and the disabled sprite is used.
    /// </summary>
    private void CheckKeyObj()
    {
        if (_blIsWaiting)
        {
            _waitingLabel.gameObject.SetActive(true);
            _sendLabel.gameObject.SetActive(false);
            _keyNumSprite.gameObject.GetComponent<BoxCollider>().enabled = false;
            _keyNumSprite.spriteName = "btn_02_disabled";
        }
        else
        {
            _waitingLabel.gameObject.SetActive(false);
            _sendLabel.gameObject.SetActive(true);
            _keyNumSprite.gameObject.GetComponent<BoxCollider>().enabled = true ;
            _keyNumSprite.spriteName = "btn_02_normal";
        }
    }

    /// <summary>
    /// Each Show clears all three inputs, stops any countdown and re-enables the send button, so
    /// reopening the popup starts from an empty form.
    /// </summary>
    public override void Show(object arg = null)
    {
        base.Show(arg);
        _phoneNumLabel.value = string.Empty;
        _keyNumLabel.value = string.Empty;
        _psdNumLabel.value = string.Empty;

        Singleton<UIManager>.Instance.AddChild(this.DisplayObject);

        _blIsWaiting = false;
        if (_timerID > 0)
            TimerHeap.DelTimer(_timerID);
        CheckKeyObj();
    }
}
