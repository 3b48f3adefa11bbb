/*
 * Runs a two-step flow for changing the account name. Step 0 has the server text a code to the
 * bound phone and submits the typed code. Step 1 checks a new name locally, asks the server
 * whether it is free, renames the account and then logs in again under the new name. Show parses
 * its argument into _intCurStep and CheckStep picks the page to show; an accepted code sets
 * _intCurStep to 1 and calls CheckStep again. A one-second repeating timer, whose id is kept in
 * _timerID, counts _lastSendTime down from 60 and keeps the request button disabled until it
 * reaches zero.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;

class AccountModifyView : UIBaseView
{
    /// <summary>
    /// 当前请求进行的修改步骤
    /// </summary>
    private int _intCurStep;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    private GameObject _closeObj;
    /// <summary>
    /// 确定修改按钮
    /// </summary>
    private GameObject _nextObj;
    /// <summary>
    /// 修改一(绑定手机)
    /// </summary>
    private GameObject _stepOneObj;
    /// <summary>
    /// 修改二(输入用户名)
    /// </summary>
    private GameObject _stepThreeObj;
    /// <summary>
    /// 下一步按钮文本
    /// </summary>
    private UILabel _nextLabel;
    /// <summary>
    /// 绑定手机文本
    /// </summary>
    private UILabel _phoneNumLabel;
    /// <summary>
    /// 验证码文本
    /// </summary>
    private UIInput _keyNumLabel;

    /// <summary>
    /// Request-code button; CheckKeyObj switches its sprite and its BoxCollider, so while the
    /// countdown runs it both looks disabled and ignores clicks.
    /// </summary>
    private UISprite _askKeySprite;
    /// <summary>
    /// 等待后再重发
    /// </summary>
    private UILabel _waiteKeyLabel;
    /// <summary>
    /// 发送验证码
    /// </summary>
    private UILabel _sendKeyLabel;
    /// <summary>
    /// 账号输入框
    /// </summary>
    private UIInput _accountLabel;
    /// <summary>
    /// 标题文本
    /// </summary>
    private UILabel _titleLabel;

    /// <summary>
    /// Id returned by TimerHeap.AddTimer; the code treats zero as "no timer", and every DelTimer
    /// call here is guarded by or follows a check on it.
    /// </summary>
    private uint _timerID;
    /// <summary>
    /// 是否进行等待
    /// </summary>
    private bool _blIsWaiting;
    /// <summary>
    /// 重发剩余秒数
    /// </summary>
    private uint _lastSendTime = 60;

    /// <summary>
    /// Looks up each widget by its child name in the panel prefab and wires the next, close and
    /// request-code clicks.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();

        _closeObj = _opLogicBase.GetGameObject("Button_OFF");
        _nextObj = _opLogicBase.GetGameObject("Button_Nex");
        _stepOneObj = _opLogicBase.GetGameObject("GameObj_PageOne");
        _stepThreeObj = _opLogicBase.GetGameObject("GameObj_NewUser");

        _nextLabel = _opLogicBase.GetComponent<UILabel>("Label_Nex");
        _phoneNumLabel = _opLogicBase.GetComponent<UILabel>("Label_Tel");
        _keyNumLabel = _opLogicBase.GetComponent<UIInput>("Input_VerifyCode");

        _askKeySprite = _opLogicBase.GetComponent<UISprite>("Button_Texted");

        _waiteKeyLabel = _opLogicBase.GetComponent<UILabel>("Land_TextedAgain");
        _sendKeyLabel = _opLogicBase.GetComponent<UILabel>("Land_Texted");
        _accountLabel = _opLogicBase.GetComponent<UIInput>("Input_NewUser");

        _titleLabel = _opLogicBase.GetComponent<UILabel>("Label_Title");

        UIEventListener.Get(_nextObj).onClick = OnDoNext;
        UIEventListener.Get(_closeObj).onClick = OnClose;
        UIEventListener.Get(_askKeySprite.gameObject).onClick = OnAskKey;
    }

    /// <summary>
    /// 执行发送逻辑
    /// </summary>
    private void DoSend()
    {
        // The trimmed text is written back into the input, so validation, both escaped requests
        // and the new login all use the same trimmed name.
        _accountLabel.value = StrUtil.Trim(_accountLabel.value, true);
        // Checks run in order and stop at the first failure, each with its own language message:
        // empty, length outside 4..14 (3 or 15 fails, 4 and 14 pass), all digits, unsafe text,
        // filtered word.
        int accountLength = StrUtil.GetStringCharLength(_accountLabel.value);

        if (accountLength == 0) //账号ID长度不得为0
        {
            Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage(1878), PopType.Common);
            return;
        }
        else if (accountLength > 14 || accountLength < 4) //账号ID长度须在4到14个字符之间
        {
            Debuger.LogWarning("[AccountModifyView.DoSend() => client alert 1]");
            Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage(294), PopType.Common);
            return;
        }
        else if (QQMath.isAllNumber(_accountLabel.value))
        {
            Debuger.LogWarning("[AccountModifyView.DoSend() => client alert 2]");
            Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage(1877), PopType.Common);
            return;
        }
        else if (unsafeconfig.CheckTextSafe(_accountLabel.value) == false)
        {
            Debuger.LogWarning("[AccountModifyView.DoSend() => client alert 3]");
            Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage(246), PopType.Common);
            return;
        }
        else if (QQMath.isHaveFilterWord(_accountLabel.value))
        {
            Debuger.LogWarning("[AccountModifyView.DoSend() => client alert 4]");
            Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage(1874), PopType.Common);
            return;
        }

        // Two chained requests: the rename is sent only when the existence check returns no error
        // and Exist is false. The name is URL-escaped for both calls.
        NetworkUpdater.instance.HttpAccoptCheckAccount(delegate(usercmd.CheckAccountRet checkAccountRet, usercmd.RetErrorMsg err)
        {
            if (err == null && null != checkAccountRet && checkAccountRet.Exist == false)
            {
                NetworkUpdater.instance.AccoptChangeAccount(delegate(usercmd.RetErrorMsg errInfo)
                {
                    // Success here means a non-null error object whose RetCode is 0, unlike the
                    // outer callback, which requires err to be null.
                    if (null != errInfo && errInfo.RetCode == 0)
                    {
                        Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("4405"), PopType.Common);
                        // Logs in again with the new name and the stored password value;
                        // OnLoginFinish then records the session and closes the view.
                        NetworkUpdater.instance.HttpReqLogo(OnLoginFinish, _accountLabel.value, LocalDataManager.PlayerPassword, 0);
                    }
                },
                    Uri.EscapeDataString(_accountLabel.value),
                    NetworkUpdater.GetDeviceInfo());
            }


        },
             Uri.EscapeDataString(_accountLabel.value));
    }

    /// <summary>
    /// Only a null error together with a non-null login result counts as success. It then records
    /// the login, requests fresh user detail data and closes the view; any other result leaves the
    /// view open with no message.
    /// </summary>
    private void OnLoginFinish(usercmd.RetLoginMsg login, usercmd.RetErrorMsg msg)
    {
        if (null == msg && null != login)
        {
            Singleton<PlayerHandle>.Instance.OnRecordIDAndAccountLogo(login, msg);
            Singleton<UserInfoModel>.Instance.ReqUserDetailInfoData(true, null);

            OnClose(null);
        }
    }

    /// <summary>
    /// 进行当前步骤操作
    /// </summary>
    /// <param name="go"></param>
    private void OnDoNext(GameObject go)
    {
        // Step 1 is the new-name page. Any other step value is handled as the phone-code page.
        if (_intCurStep == 1)
        {
            DoSend();
        }
        else
        {
            // An empty code is ignored without a message, 1 to 5 characters show a message, and
            // six or more are sent with the device info.
            if (_keyNumLabel.value.Length == 0)
            {
                return;
            }

            if (_keyNumLabel.value.Length < 6)
            {
                Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("1619"), PopType.Common);
                return;
            }

            NetworkUpdater.instance.HttpAccoptSubmitTelCode(delegate(usercmd.RetErrorMsg err)
            {
                if (err != null && err.RetCode == 0)
                {
                    // Moves to the new-name page and redraws through CheckStep only after the
                    // server accepts the code (non-null err with RetCode 0).
                    _intCurStep = 1;
                    CheckStep();
                }
            }, NetworkUpdater.GetDeviceInfo(), _keyNumLabel.value);
        }
    }

    /// <summary>
    /// 请求验证码
    /// </summary>
    /// <param name="go"></param>
    private void OnAskKey(GameObject go)
    {
        DoAskPhoneKey();
    }
    /// <summary>
    /// 请求验证码逻辑
    /// </summary>
    private void DoAskPhoneKey()
    {
        // When the request is accepted it restarts the countdown: it deletes any running timer
        // first so that two timers never both decrement _lastSendTime, resets the count to 60 and
        // starts a 1000 ms repeating timer.
        Action<usercmd.RetErrorMsg> askCodeCB = delegate(usercmd.RetErrorMsg err)
        {
            if (err != null && err.RetCode == 0)
            {
                Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("1625"), PopType.Common);

                if (_timerID > 0)
                {
                    TimerHeap.DelTimer(_timerID);
                }
                _lastSendTime = 60;
                _timerID = TimerHeap.AddTimer(0, 1000, OnTimerCD);
                _blIsWaiting = true;
                CheckKeyObj();
            }
        };

        NetworkUpdater.instance.HttpAccoptAskTelCode(askCodeCB);
    }

    /// <summary>
    /// Sets the request button from _blIsWaiting: the collider, the sprite and the send and wait
    /// labels all switch together.
    /// </summary>
    private void CheckKeyObj()
    {
        if (_blIsWaiting)
        {
            _sendKeyLabel.gameObject.SetActive(false);
            _askKeySprite.gameObject.GetComponent<BoxCollider>().enabled = false;
            _waiteKeyLabel.gameObject.SetActive(true);
            _askKeySprite.spriteName = "btn_02_disabled";
        }
        else
        {
            _sendKeyLabel.gameObject.SetActive(true);
            _askKeySprite.gameObject.GetComponent<BoxCollider>().enabled = true;
            _waiteKeyLabel.gameObject.SetActive(false);
            _askKeySprite.spriteName = "btn_02_normal";
        }
    }

    /// <summary>
    /// 倒计时
    /// </summary>
    private void OnTimerCD()
    {
        // Example: from 60, the first tick shows 59 and the sixtieth shows 0. The next tick
        // re-enables the button and deletes the timer. The unsigned count is decremented only
        // while above zero, so it never wraps.
        if (_lastSendTime <= 0)
        {
            _lastSendTime = 0;
            _blIsWaiting = false;
            CheckKeyObj();
            TimerHeap.DelTimer(_timerID);
        }
        else
        {
            _lastSendTime--;
            _waiteKeyLabel.text = _lastSendTime.ToString() + "秒后重发";
        }
    }

    /// <summary>
    /// Shows the phone-code page, stops any countdown and re-enables the button. It then requests a
    /// code at once and fetches the bound number to display.
    /// </summary>
    private void DoStepTwoLogic()
    {
        _titleLabel.text = "用户名修改(1/2)";
        _nextLabel.text = "下一步";
        _stepOneObj.SetActive(true);
        _stepThreeObj.SetActive(false);

        if (_timerID > 0)
        {
            TimerHeap.DelTimer(_timerID);
        }
        _blIsWaiting = false;
        CheckKeyObj();

        DoAskPhoneKey();
        NetworkUpdater.instance.ChangetelAskTel(delegate(usercmd.UserTel tel, usercmd.RetErrorMsg err)
        {
            if (err == null)
            {
                // The number is written only when the fetch returns no error.
                _phoneNumLabel.text = tel.Tel;
            }
        });
    }

    /// <summary>
    /// Deletes the countdown and zeroes the id so that a later close does not delete the old id
    /// again, then removes the panel.
    /// </summary>
    private void OnClose(GameObject go)
    {
        if (_timerID > 0)
        {
            TimerHeap.DelTimer(_timerID);
            _timerID = 0;
        }
        Singleton<UIManager>.Instance.RemoveChild(DisplayObject, true);
    }

    public override void Show(object arg = null)
    {
        // arg must be non-null and its string form must be an integer. 0 opens the phone-code
        // page, 1 the new-name page, and any other value leaves the pages as they were.
        _intCurStep = int.Parse(arg.ToString());
        CheckStep();
        Singleton<UIManager>.Instance.AddChild(DisplayObject);
    }

    private void CheckStep()
    {
        switch (_intCurStep)
        {
            case 0:
                {
                    DoStepTwoLogic();
                    break;
                }

            case 1:
                {
                    DoStepThreeLogic();
                    break;
                }
        }
    }

    /// <summary>
    /// Switches to the new-name page only; a running countdown keeps ticking until it reaches zero
    /// or the view closes.
    /// </summary>
    private void DoStepThreeLogic()
    {
        _titleLabel.text = "用户名修改(2/2)";
        _nextLabel.text = "确定";
        _stepOneObj.SetActive(false);
        _stepThreeObj.SetActive(true);
    }

}
