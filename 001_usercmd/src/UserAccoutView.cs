/*
 * Account info panel. InitView attaches two sub-views to child objects and wires the register
 * button to open the registration UI. While its events are registered, each user-detail change
 * calls Refresh. Refresh reads the cached detail from UserInfoModel and switches between the bind
 * section and the register prompt based on IsBind.
 */
using UnityEngine;
using usercmd;

/// <summary>
/// 账户信息面板
/// </summary>
public class UserAccoutView:UIBaseView
{
    /// <summary>
    /// 普通用户信息显示
    /// </summary>
    private AccountInfoView _accountInfoView;

    /// <summary>
    /// 游客帮助注册
    /// </summary>
    private AccountRegView _accontRegView;

    /// <summary>
    /// 说明
    /// </summary>
    private GameObject _regDesObj;

    /// <summary>
    /// 帮助注册按钮
    /// </summary>
    private GameObject _regBtnObj;

    protected override void InitView()
    {
        base.InitView();
        _accountInfoView = new AccountInfoView();
        _accountInfoView.SetDisplayObject(_opLogicBase.GetGameObject("GameObj_UserCommon"));
        _accontRegView = new AccountRegView();
        _accontRegView.SetDisplayObject(_opLogicBase.GetGameObject("GameObj_Update"));
        _regBtnObj = _opLogicBase.GetGameObject("Button_Reg");
        _regDesObj = _opLogicBase.GetGameObject("GameObj_Reg");

        UIEventListener.Get(_regBtnObj).onClick = OnOpenRegAccount;
    }

    /// <summary>
    /// 打开注册界面
    /// </summary>
    /// <param name="go"></param>
    private void OnOpenRegAccount(GameObject go)
    {
        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.Register);
    }

    protected override void AddEvent()
    {
        // Registers the listener before the base class adds its own; RemoveEvent removes it in the
        // same order.
        EventDispatcher.Instance.AddEventListener(PersionalDataEvent.USER_DETAIL_INFO_CHANGE, OnSelfDetailChange);
        base.AddEvent();
    }

    protected override void RemoveEvent()
    {
        EventDispatcher.Instance.RemoveEventListener(PersionalDataEvent.USER_DETAIL_INFO_CHANGE, OnSelfDetailChange);
        base.RemoveEvent();
    }

    private void OnSelfDetailChange(BaseEvent evt)
    {
        Refresh();
    }

    /// <summary>
    /// Returns before showing anything when UserInfoModel has no detail loaded yet.
    /// </summary>
    public override void Refresh()
    {
        base.Refresh();
       RetDetailInfo dRet = Singleton<UserInfoModel>.Instance.m_retDetailInfo;

       if (dRet == null)
       {
           return;
       }
       _accountInfoView.Show();
      
       // A bound account hides the register description and shows the update sub-view; an unbound
       // one shows the description and hides it.
       if (dRet.IsBind)
        {
            _regDesObj.SetActive(false);
            _accontRegView.Show();
       }
       else
       {
           _regDesObj.SetActive(true);
           _accontRegView.Hide();
       }
    }


}
