/*
 * A reusable text-input popup. Show fills the title and the input, stores two callbacks and
 * attaches the panel through UIManager.AddChild. The confirm button hands the typed text to the
 * confirm callback, while a click on the background counts as cancel. Either way the input is
 * cleared and the panel is only hidden, not destroyed, so the same instance serves the next Show.
 */
using UnityEngine;
using System;

class CommonInputPanel : UIBaseView
{
    private UILabel _titleLabel;
    private GameObject _sureObj;
    private GameObject _backGroundObj;
    private UIInput _inputLabel;
    private Action<string> _sureAction;
    private Action _cancelAction;

    protected override void InitView()
    {
        base.InitView();
        _titleLabel = _opLogicBase.GetComponent<UILabel>("NickNameTitle");
        _sureObj = _opLogicBase.GetGameObject("Button_Land");
        _backGroundObj = _opLogicBase.GetGameObject("Sprite_FuzzyBG");
        _inputLabel = _opLogicBase.GetComponent<UIInput>("Input_Account");
        UIEventListener.Get(_sureObj).onClick = OnSureClick;
        UIEventListener.Get(_backGroundObj).onClick = OnCloseClick;
    }

    /// <summary>
    /// 设置信息
    /// </summary>
    /// <param name="title"> 显示的标题 </param>
    /// <param name="sureAction"> 确定按钮的回调action</param>
    /// <param name="content"> 输入框里显示的内容</param>
    /// <param name="cancelAction"> 取消按钮的回调action</param>
    public void Show(string title, Action<string> sureAction, string content = null, Action cancelAction = null)
    {
        _titleLabel.text = title;
        _sureAction = sureAction;
        _cancelAction = cancelAction;
        // Null and empty content both leave the input blank, so text left from an earlier use
        // never shows.
        if (string.IsNullOrEmpty(content))
        {
            _inputLabel.value = string.Empty;
        }
        else
        {
            _inputLabel.value = content;
        }
        Singleton<UIManager>.Instance.AddChild(DisplayObject);
    }

    /// <summary>
    /// 点击确定
    /// </summary>
    /// <param name="go"></param>
    private void OnSureClick(GameObject go)
    {
        if (_sureAction != null)
        {
            // The callback runs before the input is cleared, so it receives the text as typed.
            _sureAction(_inputLabel.value);
        }

        _inputLabel.value = string.Empty;
        Singleton<UIManager>.Instance.RemoveChild(DisplayObject);
        _sureAction = null;
    }

    /// <summary>
    /// 点击取消
    /// </summary>
    /// <param name="go"></param>
    public void OnCloseClick(GameObject go)
    {
        if (_cancelAction != null)
        {
            _cancelAction();
        }

        _inputLabel.value = string.Empty;
        Singleton<UIManager>.Instance.RemoveChild(DisplayObject);
        _cancelAction = null;
    }
}
