/*
 * Drives the personal data tab inside the user center panel, showing money, match counts, soul
 * count, icon and location from UserInfoModel's detail info. SetObject binds it to an existing
 * panel object and must run before ShowUI. ShowUI subscribes to detail-info changes and requests
 * fresh data, and CloseUI unsubscribes, so each show pairs with a close.
 */
using UnityEngine;
using usercmd;

public class UserDataView : Pop_UserInfoPanel
{
    private CountryAndCityItem _countryItem;
    private UIPlayTween _playTween;
    private GameObject _setIconObj;

    /// <summary>
    /// Reuses or creates the logic helper, runs Init, hides both sub-views, and makes sure a
    /// UIPlayTween exists that targets the whole object.
    /// </summary>
    public void SetObject(GameObject go)
    {
        m_gameobj = go;
        if (this._OPLogicBase == null)
        {
            this._OPLogicBase = new OPLogicBase();
        }
        this._OPLogicBase.m_gameObj = m_gameobj;
        this.Init();

        this.GameObj_MatchRankView.SetActive(false);
        this.GameObj_UserInfoView.SetActive(false);
        _playTween = m_gameobj.GetComponent<UIPlayTween>();
        if (_playTween == null)
        {
            _playTween = m_gameobj.AddComponent<UIPlayTween>();
        }
        _playTween.tweenTarget = m_gameobj;

        _setIconObj = _OPLogicBase.GetGameObject("Button_Setting");
        UIEventListener.Get(_setIconObj).onClick = OnSetIcon;
    }

    /// <summary>
    /// Opens the role-icon picker; UserCenterPanel closes it again when the player leaves this tab.
    /// </summary>
    void OnSetIcon(GameObject go)
    {
        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.SelectCarrer, SelectCarrerType.Set_RoleIcon);
    }

   

    public override void ShowUI(string uiName, object arg=null)
    {
        this.GameObj_UserInfoView.SetActive(true);
        if (this._playTween != null)
        {
            _playTween.includeChildren = true;
            _playTween.resetOnPlay = true;
            this._playTween.Play(true);
        }

        EventDispatcher.Instance.AddEventListener(PersionalDataEvent.USER_DETAIL_INFO_CHANGE, OnUserDetailInfoChange);
        Singleton<UserInfoModel>.Instance.ReqUserDetailInfoData(true, null);
    }

    public override void CloseUI()
    {
        EventDispatcher.Instance.RemoveEventListener(PersionalDataEvent.USER_DETAIL_INFO_CHANGE, OnUserDetailInfoChange);
        this.GameObj_UserInfoView.SetActive(false);
    }

    void OnUserDetailInfoChange(BaseEvent evt)
    {
        // Created on the first update only, and bound to the position sprite and label.
        if (_countryItem == null)
        {
            _countryItem = new CountryAndCityItem();
            _countryItem.Set(Sprite_Position, Label_Positionl);
        }

        RetDetailInfo data = Singleton<UserInfoModel>.Instance.m_retDetailInfo;
        this.Label_Tabel.text = data.Money.ToString();
        Label_Round.text = data.PlayNum.ToString();
        Label_Champion.text = data.FirstNum.ToString();
        Label_Kill.text = data.KillNum.ToString();
        Label_Died.text = data.DeadNum.ToString();
        _labelSoul.text = data.SoulNum.ToString();
        Texture_ProfileImages.mainTexture = Singleton<GameResMgr>.Instance.GetUserIcon(data.Icon, UserIconType.Big, false);

        // A zero location is replaced by a default, which is written back into the model's detail
        // info.
        if (data.Location == 0)
        {
            data.Location = (156u << 16) | 31u;
        }
        // The high 16 bits and the low 16 bits go to Rend as separate values; the default splits
        // into 156 and 31.
        _countryItem.Rend(data.Location >> 16, data.Location & 65535u);               
    }
}
