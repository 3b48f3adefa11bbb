/*
 * Binds one shop entry's server data and local config to a row of labels, icons and state markers.
 * SetData stores the data and calls Refresh. Refresh restarts the cooldown end through CheckTime,
 * then fills name, price, currency icon and item icon, and turns on the marker for the use state.
 * Each Update call rewrites the time label: a live countdown while the cooldown end is still
 * ahead, otherwise the configured valid time. Clicking the row dispatches SELECT_SHOW_ITEM with
 * this item attached.
 */
using System;
using UnityEngine;

public class ShowItem : Page_Show
{
    /// <summary>
    /// 背光底图
    /// </summary>
    UISprite _showBkSpr;

    /// <summary>
    /// 是否是需要显示时间的物品
    /// 因为服务器的cd在未激活时初始cd不为0
    /// </summary>
    bool isshowTime = false;

    /// <summary>
    /// Local end of the cooldown, computed at refresh time as now plus the server Cd in seconds;
    /// Update counts down against it.
    /// </summary>
    DateTime OverTime;

    /// <summary>
    /// Stays null until SetData runs. Every getter below reads through it without a check, and only
    /// Update guards against null.
    /// </summary>
    public ShowItemData SrvAndConfigData
    {
        get;
        private set;
    }

    /// <summary>
    /// 商品折后钱
    /// </summary>
    public int ShowItemPrice
    {
        get
        {
            return SrvAndConfigData.Money;
        }
    }

    /// <summary>
    /// 商品ID
    /// </summary>
    public int ItemID
    {
        get
        {
            return SrvAndConfigData.ID;
        }
    }

    public string Name
    {
        get
        {
            return SrvAndConfigData.LocalConfigData.Name;
        }
    }

    public string Ins
    {
        get
        {
            return SrvAndConfigData.LocalConfigData.Ins;
        }
    }

    public int MoneyType
    {
        get
        {
            return SrvAndConfigData.LocalConfigData.ConsumeType;
        }
    }

    public string Icon
    {
        get
        {
            return SrvAndConfigData.LocalConfigData.Icon;
        }
    }
    /// <summary>
    /// 商品使用状态
    /// </summary>
    public PropUseType UseType
    {
        get
        {
            // The server State goes through int into the enum, so its values map onto PropUseType
            // by their integer value.
            return (PropUseType)(int)SrvAndConfigData.SrvData.State;
        }
    }
    /// <summary>
    /// 商品道具类型
    /// </summary>
    public ShowType CurShowType
    {
        get
        {
            return (ShowType)SrvAndConfigData.LocalConfigData.Type;
        }
    }

    public int Validtime
    {
        get
        {
            return SrvAndConfigData.LocalConfigData.validtime;
        }
    }

    public bool IsActive
    {
        get
        {
            return this.DisplayObject.activeInHierarchy;
        }
    }

    /// <summary>
    /// 道具结束使用时间
    /// </summary>
    public DateTime EndTime
    {
        get;
        private set;
    }
    protected override void InitView()
    {
        base.InitView();
        // The background sprite sits on the root display object, and IsSelect swaps its sprite
        // name, so InitView must run before Refresh reaches SetOperState.
        _showBkSpr = DisplayObject.GetComponent<UISprite>();
        UIEventListener.Get(DisplayObject).onClick = onSelect;
    }

    /// <summary>
    /// 检查时间状态
    /// </summary>
    void CheckTime()
    {
        if (Validtime > 0)
        {
            isshowTime = true;
          
            // For example, with Cd = 90 the countdown ends 90 seconds after this call; each
            // Refresh restarts it from the current Cd.
            OverTime = DateTime.Now.AddSeconds(SrvAndConfigData.SrvData.Cd);
        }
    }
    /// <summary>
    /// 设置商品基本数据
    /// 服务器上架数据与本地配置上架数据
    /// </summary>
    /// <param name="srvData"></param>
    public void SetData(ShowItemData srvData)
    {
        SrvAndConfigData = srvData;
        Refresh();
    }

    /// <summary>
    /// 装备图片选中显示是否处于选中状态
    /// </summary>
    public bool IsSelect
    {
        set
        {
            _showBkSpr.spriteName = value ? "di_5" : "di_2";
        }
    }

    void onSelect(GameObject go)
    {
        EventDispatcher.Instance.DispatchEvent(new ShowEvent(ShowEvent.SELECT_SHOW_ITEM, null) { SelectItem = this });
    }

    public override void Refresh()
    {
        base.Refresh();

        CheckTime();
        Label_name.text = Name;
        Label_money.text = ShowItemPrice.ToString();
        // MoneyType 2 shows the "tangguo" icon; any other value shows "jinbi".
        Sprite_consumeIcon.spriteName = MoneyType == 2 ? "tangguo" : "jinbi";
        Sprite_Icon.spriteName = Icon;

        //操作状态显示
        SetOperState(UseType);

    }

    void SetOperState(PropUseType state)
    {
        // One marker shows for each of the three listed states, and any other state hides all
        // three; an item in use is also drawn as selected.
        GameObj_Free.SetActive(state == PropUseType.NoUse);
        GameObj_Act.SetActive(state == PropUseType.Bag);
        GameObj_Use.SetActive(state == PropUseType.Using);
        IsSelect = state == PropUseType.Using;
    }

    public void Update()
    {
        if (SrvAndConfigData != null)
        {
            if (isshowTime)
            {
                // The cast truncates toward zero, so 89.7 seconds left shows as 89; from 0 down,
                // the label falls back to the valid time.
                int time = (int)(OverTime - DateTime.Now).TotalSeconds;
                if (time > 0)
                {
                    Label_Time.text = QQMath.GetChinaTime(time);
                }
                else
                {
                    Label_Time.text = QQMath.getShopTime( SrvAndConfigData.LocalConfigData.validtime);
                }
            }
            else
            {
                Label_Time.text = QQMath.getShopTime(SrvAndConfigData.LocalConfigData.validtime);
            }
            
        }
    }

}
