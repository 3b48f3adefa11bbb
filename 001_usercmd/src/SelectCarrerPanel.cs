/*
 * Fills the select-role popup's grid with clickable items in one of two modes chosen by the ShowUI
 * argument: careers from RoleConfig, or a fixed set of user icons. Each Refresh disposes and
 * destroys the previous items, then clones RoleCarrerItem under Grid_Role and repositions the
 * grid. In career mode a click stores the chosen id and broadcasts USER_CHANGE_CARRER, which each
 * subscribed career item handles to mark the current one as pressed and disabled. In icon mode a
 * click requests the icon change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 选择第几个角色
/// </summary>
public class CarrerItem : UIBaseView
{
    private RoleConfig _roleCfg;
    private UITexture _roleCarrerIcon;
    private int _type;
    private uint _userIcon;
    private UIButton _button;

    protected override void InitView()
    {
        base.InitView();
        _roleCarrerIcon = _opLogicBase.GetComponent<UITexture>("Texture_Icon");
        DisplayObject.SetActive(true);
        UIEventListener.Get(DisplayObject).onClick = OnSelectCarrer;
        _button = DisplayObject.GetComponent<UIButton>();
    }

    /// <summary>
    /// Career mode subscribes to career changes and calls the handler once with null to set the
    /// starting pressed state.
    /// </summary>
    public void SetData(RoleConfig cfg)
    {
        _type = SelectCarrerType.Set_Carrer;
        _roleCfg = cfg;
        _roleCarrerIcon.mainTexture = Singleton<GameResMgr>.Instance.GetTextureByName(_roleCfg.Id.ToString(), false);
        EventDispatcher.Instance.AddEventListener(PersionalDataEvent.USER_CHANGE_CARRER, OnUserChangeCareer);
        OnUserChangeCareer(null);
    }

    public void SetData(uint icon)
    {
        _type = SelectCarrerType.Set_RoleIcon;
        _userIcon = icon;
        // Icon mode loads the texture named by the icon id plus "_2" and does not subscribe to
        // career events.
        _roleCarrerIcon.mainTexture = Singleton<GameResMgr>.Instance.GetTextureByName(_userIcon.ToString()+"_2", false);
    }

    /// <summary>
    /// Both modes close the popup. Career mode sets LocalDataManager.CarrerId before dispatching,
    /// so handlers compare against the new id.
    /// </summary>
    void OnSelectCarrer(GameObject go)
    {
        if (_type == SelectCarrerType.Set_Carrer)
        {
            LocalDataManager.CarrerId = _roleCfg.Id;
            Singleton<UIManager>.Instance.CloseUI(GamePanelResName.SelectCarrer);
            EventDispatcher.Instance.DispatchEvent(new PersionalDataEvent(PersionalDataEvent.USER_CHANGE_CARRER));
        }
        else
        {
            Singleton<UserInfoModel>.Instance.ReqSetIcon((int)_userIcon);
            Singleton<UIManager>.Instance.CloseUI(GamePanelResName.SelectCarrer);
        }
    }

    void OnUserChangeCareer(BaseEvent evt)
    {
        // The current career's button is disabled and held pressed; other buttons are restored to
        // normal and clickable.
        if (_roleCfg != null && _roleCfg.Id == LocalDataManager.CarrerId)
        {
            _button.enabled = false;
            _button.SetState(UIButtonColor.State.Pressed, true);
        }
        else
        { 
            _button.SetState(UIButtonColor.State.Normal,true);
            _button.enabled = true;
        }
    }

    /// <summary>
    /// Unparents and destroys the clone immediately rather than at frame end, so the grid's
    /// Reposition in the same Refresh no longer counts it.
    /// </summary>
    public override void Dispose()
    {
        EventDispatcher.Instance.RemoveEventListener(PersionalDataEvent.USER_CHANGE_CARRER, OnUserChangeCareer);
        base.Dispose();
        if ( _opLogicBase!=null && _opLogicBase.m_gameObj != null )
        {
            _opLogicBase.m_gameObj.transform.parent = null;
            UnityEngine.Object.DestroyImmediate(_opLogicBase.m_gameObj);
            _opLogicBase.m_gameObj = null;
            _opLogicBase = null;
        }
    }
}

/// <summary>
/// Mode values passed through ShowUI's argument.
/// </summary>
public class SelectCarrerType {
    public static readonly int Set_Carrer = 1;
    public static readonly int Set_RoleIcon = 2;
}

public class SelectCarrerPanel : Pop_SelectRolePanel
{
    Dictionary<int, RoleConfig> _carrerDict;
    List<CarrerItem> _lstCarrerItem;
    private int _intCurType = SelectCarrerType.Set_Carrer;
    private uint[] _userIncoIDS = new uint[] { 1001, 1002, 1003, 1004, 1005, 1006 };

    /// <summary>
    /// A non-null argument must parse as an int (1 for careers, 2 for icons), or int.Parse throws.
    /// A null argument means career mode.
    /// </summary>
    public override void ShowUI(string uiName, object arg = null)
    {
        if (arg != null)
        {
            _intCurType = int.Parse(arg.ToString());
        }
        else
        {
            _intCurType = SelectCarrerType.Set_Carrer;
        }
        base.ShowUI(uiName, arg);
       

        Refresh();
        
    }

    public override void Refresh()
    {
        base.Refresh();

        ClearAllCarrer();

        _lstCarrerItem = new List<CarrerItem>();

        if (_intCurType == SelectCarrerType.Set_Carrer)
        {
            _carrerDict = RoleConfig.Get();
            
            Dictionary<int, RoleConfig>.ValueCollection valueC = _carrerDict.Values;
            foreach (RoleConfig cfg in valueC)
            {
                // Only configs whose Id ends in 1 get an item: for example, 21 is shown and 22 is
                // skipped.
                if ((cfg.Id % 10) == 1)
                {
                    CarrerItem item = new CarrerItem();
                    GameObject go = NGUITools.AddChild(Grid_Role.gameObject, RoleCarrerItem);
                    item.SetDisplayObject(go);
                    item.SetData(cfg);
                    _lstCarrerItem.Add(item);
                }
            }
        }
        else
        {
            for (int i = 0; i < _userIncoIDS.Length; i++)
            { 
                CarrerItem item = new CarrerItem();
                GameObject go = NGUITools.AddChild(Grid_Role.gameObject, RoleCarrerItem);
                item.SetDisplayObject(go);
                item.SetData(_userIncoIDS[i]);
                _lstCarrerItem.Add(item);
            }
        }

        Grid_Role.Reposition();
    }

    /// <summary>
    /// Disposes the items from the end, then drops the list; Refresh builds a new one.
    /// </summary>
    void ClearAllCarrer() {
        if (_lstCarrerItem != null)
        {
            for (int i = _lstCarrerItem.Count - 1; i >=0; i--)
            {
                _lstCarrerItem[i].Dispose();
                _lstCarrerItem[i] = null;
            }
            _lstCarrerItem.Clear();
            _lstCarrerItem = null;
        }
    }
}
