/*
 * Builds the shop's equipment and bomb item lists by joining every entry of the local ShopConfig
 * table with the per-item state the server sends. Each shop reply rebuilds everything: one item
 * per config key with a default state-0 node, sorted per type, indexed by ID, then overlaid with
 * the server's nodes. Buy, use and unload requests remember the item ID; on success they reload
 * the whole shop and dispatch REFRUSH_SHOW_ITEM for that item. Currency totals are read from the
 * last shop reply, and a found-voucher reply adds to three of them locally.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using usercmd;

/// <summary>
/// 显示物品数据模型
/// </summary>
public class ShowItemData
{
    /// <summary>
    /// Server state for this item. It is a default node with State 0 until a node from the server
    /// replaces it.
    /// </summary>
    public RetWidgetShop.WidNode SrvData;
    public ShopConfig LocalConfigData;

    public int ID { get { return (int)SrvData.Id; } }
    public int Money { get { return LocalConfigData.Consume; } }
    public ShopObjType ObjState { get { return (ShopObjType)SrvData.State; } }
    public int Depth { get { return LocalConfigData.Depth; } }
    /// <summary>
    /// In the Act state the config's role ID is returned instead of the item's own config ID.
    /// </summary>
    public int CurUseEquipID
    {
        get
        {
            if (ObjState == ShopObjType.Act)
                return LocalConfigData.RoleID;
            else return LocalConfigData.Id;
        }
    }
    public int CurUseBombID
    {
        // In the Act state this falls back to the constant normal bomb ID.
        get { if (ObjState == ShopObjType.Act) return Const.NORMALBOMBID; else return LocalConfigData.Id; }
    }
    public string Mod { get { return LocalConfigData.Res; } }
}

/// <summary>
/// 商店数据模型
/// </summary>
public class ShopDataModel : Singleton<ShopDataModel>
{
    /// <summary>
    /// Stays null until the first successful shop reply; the money properties read it directly.
    /// </summary>
    public RetWidgetShop WidgetShop;      //商店数据
    /// <summary>
    /// The lists hold items in sorted order, and the dictionaries index the same objects by ID, so
    /// a change made through one is seen through the other.
    /// </summary>
    public List<ShowItemData> EquipList = new List<ShowItemData>();
    public List<ShowItemData> BombList = new List<ShowItemData>();
    public Dictionary<int, ShowItemData> EquipDic = new Dictionary<int, ShowItemData>();
    public Dictionary<int, ShowItemData> BombDic = new Dictionary<int, ShowItemData>();

    /// <summary>
    /// 彩都数量
    /// </summary> 
    public uint CaiDuCount { get { return WidgetShop.Money; } }

    /// <summary>
    /// 奖励数量
    /// </summary>
    public uint BangCount { get { return WidgetShop.EMoney; } }

    /// <summary>
    /// 当日奖励数量
    /// </summary>
    public uint TodayCount { get { return WidgetShop.DEMoney; } }

    /// <summary>
    /// 历史总共奖励数量
    /// </summary>
    public uint TotalCount { get { return WidgetShop.HEMoney; } }

    /// <summary>
    /// 默认打开的装备
    /// </summary>
    public ShowItemData GetDefaultEquip { get { return GetUseItemData(EquipDic); } }

    /// <summary>
    /// 默认打开的炸弹
    /// </summary>
    public ShowItemData GetDefaultBomb { get { return GetUseItemData(BombDic); } }

    /// <summary>
    /// 得到第一个物品数据
    /// </summary>
    /// <param name="dic"></param>
    /// <returns></returns>
    ShowItemData GetFirstItemData(Dictionary<int, ShowItemData> dic)
    {
        // Returns whichever value the dictionary enumerates first, or null if the dictionary is
        // null or empty.
        if (dic == null || dic.Count == 0) return null;
        List<ShowItemData> list = new List<ShowItemData>(dic.Values);
        return list[0];
    }

    /// <summary>
    /// 得到已经使用物品数据
    /// </summary>
    /// <param name="dic"></param>
    /// <returns></returns>
    ShowItemData GetUseItemData(Dictionary<int, ShowItemData> dic)
    {
        // Returns the first item found in the Use state, or null when the dictionary is empty or
        // nothing is in use.
        if (dic == null || dic.Count == 0) return null;
        foreach (var item in dic.Values)
        {
            if (item.ObjState == ShopObjType.Use) return item;
        }
        return null;
    }

    /// <summary>
    /// Equipment IDs are checked before bomb IDs.
    /// </summary>
    public ShowItemData Get(int id)
    {
        if (EquipDic.ContainsKey(id))
            return EquipDic[id];
        if (BombDic.ContainsKey(id))
            return BombDic[id];
        return null;
    }


    /// <summary>
    /// 钱数是否足
    /// </summary>
    /// <param name="needMoney">需要多少</param>
    /// <param name="moneyType">0免费 1彩豆 2奖券</param>
    public bool IsHaveMoney(int needMoney, int moneyType)
    {
        // Type 1 is compared with the Money balance and type 2 with EMoney. Any other type,
        // including 0, counts as affordable. For example, a cost of 50 with 40 in Money gives
        // false.
        if (moneyType == 1)
        {
            if (CaiDuCount >= needMoney)
                return true;
            else return false;
        }
        else if (moneyType == 2)
        {
            if (BangCount >= needMoney)
                return true;
            else return false;
        }
        else return true;
    }

    /// <summary>
    /// 购买返回回来的需要刷新数据的物品id
    /// </summary>
    int _operItemId;

    /// <summary>
    /// 缓存商店列表请求callback
    /// </summary>
    Action _callRetShopList;

    /// <summary>
    /// 是否购买
    /// </summary>
    bool _isBuy;


    /// <summary>
    /// Only one pending callback is kept. A second call before the reply arrives replaces the
    /// first, and every later reply runs the newer callback.
    /// </summary>
    public void ReqShopItemsInfo(Action call)
    {
        _callRetShopList = call;
        NetworkUpdater.instance.RequestShopItemsInfo(OnRetShopList);
    }


    /// <summary>
    /// 商店数据返回
    /// </summary>
    /// <param name="list"></param>
    /// <param name="msg"></param>
    public void OnRetShopList(RetWidgetShop list, RetErrorMsg msg)
    {
        // An error or null reply keeps the previous data and skips the callback.
        if (msg == null && list != null)
        {
            WidgetShop = list;
            EquipDic.Clear();
            BombDic.Clear();

            EquipList.Clear();
            BombList.Clear();

            ShowItemData itemData = null;

            foreach (int key in ShopConfig.Get().Keys)
            {
                itemData = new ShowItemData();
                // Every configured item starts with a default State 0 node, so items the server
                // does not list stay in State 0.
                itemData.SrvData = new RetWidgetShop.WidNode() { Id = (uint)key, State = 0 };
                itemData.LocalConfigData = ShopConfig.Get(key);

                // Config entries whose type is neither equipment nor bomb go into neither list.
                if (itemData.LocalConfigData != null)
                {
                    if (itemData.LocalConfigData.Type == (int)ShopType.Equip)
                        EquipList.Add(itemData);
                    else if (itemData.LocalConfigData.Type == (int)ShopType.Bomb)
                        BombList.Add(itemData);
                }
            }

            // The dictionaries are filled only after sorting, from the sorted lists.
            if (EquipList.Count != 0)
            {
                EquipList.Sort(Sort);
                foreach (ShowItemData showItem in EquipList)
                {
                    EquipDic.Add(showItem.ID, showItem);
                }
            }
            if (BombList.Count != 0)
            {
                BombList.Sort(Sort);
                foreach (ShowItemData showItem in BombList)
                {
                    BombDic.Add(showItem.ID, showItem);
                }
            }

            int id = 0;

            // Server nodes replace the default nodes by ID. Nodes whose ID is not in either
            // dictionary are ignored.
            if (WidgetShop.Objects != null && WidgetShop.Objects.Count != 0)
            {
                foreach (RetWidgetShop.WidNode node in WidgetShop.Objects)
                {
                    id = (int)node.Id;
                    if (EquipDic.ContainsKey(id))
                    {
                        EquipDic[id].SrvData = node;
                    }
                    else if (BombDic.ContainsKey(id))
                    {
                        BombDic[id].SrvData = node;
                    }
                }
            }

            if (_callRetShopList != null)
                _callRetShopList();
        }
    }

    /// <summary>
    /// Higher Depth sorts first, then lower price. For example, depths 3 and 5 put the depth-5 item
    /// first. With equal depths, prices 100 and 20 put the 20 item first.
    /// </summary>
    int Sort(ShowItemData a, ShowItemData b)
    {
        if (a.Depth != b.Depth)
            return Math.Sign(b.Depth - a.Depth);
        else
            return Math.Sign(a.Money - b.Money);
    }

    public void RetBuyWidget(int itemId)
    {
        // _operItemId is shared by buy, use and unload, so the later refresh event reports
        // whichever ID was set last.
        _operItemId = itemId;
        NetworkUpdater.instance.RetBuyWidget(onRetBuyWidget, itemId);
    }

    void onRetBuyWidget(RetErrorMsg obj)
    {
        // _isBuy tells the event's listeners whether the refresh followed a purchase rather than a
        // use or unload.
        if (obj != null && obj.RetCode == 0)
        {
            _isBuy = true;
            ReqShopItemsInfo(RefrushShowItem);
        }
    }

    public void RetUseWidget(int itemId)
    {
        _operItemId = itemId;
        NetworkUpdater.instance.RetUseWidget(onRetUseWidget, itemId);
    }

    void onRetUseWidget(RetErrorMsg obj)
    {
        if (obj.RetCode == 0)
        {
            _isBuy = false;
            ReqShopItemsInfo(RefrushShowItem);
        }
    }

    public void RetUnloadWidget(int itemId)
    {
        _operItemId = itemId;
        NetworkUpdater.instance.RetUnloadWidget(onRetUnloadWidget, itemId);
    }

    void onRetUnloadWidget(RetErrorMsg obj)
    {
        if (obj != null && obj.RetCode == 0)
        {
            _isBuy = false;
            ReqShopItemsInfo(RefrushShowItem);
        }
    }

    void RefrushShowItem()
    {
        // The item is looked up after the shop reload, so the event carries the rebuilt item
        // object. It carries null if the ID is no longer configured.
        EventDispatcher.Instance.DispatchEvent(new ShowEvent(ShowEvent.REFRUSH_SHOW_ITEM, null) { RefrushItemData = Get(_operItemId), IsBuy = _isBuy });
    }

    /// <summary>
    /// 发送找回奖券请求
    /// </summary>
    /// <param name="userName"></param>
    /// <param name="phone"></param>
    public void FindEMoney(string userName, string phone)
    {
        NetworkUpdater.instance.FindEMoney(OnRetFindMoney, userName, phone);
    }

    void OnRetFindMoney(RetErrorMsg obj)
    {
        // On success two requests go out: a full shop reload that then fires REFRUSH_MONEY, and a
        // money-state request whose amount is added to the local totals.
        if (obj != null && obj.RetCode == 0)
        {
            //重新获取奖券数据
            ReqShopItemsInfo(RefrushBang);
            NetworkUpdater.instance.RetEMoneyState(OnRetMoneyState);
        }
    }

    public void OnRetMoneyState(RetEMoneyState state, RetErrorMsg obj)
    {
        if (state != null)
        {
            // The amount is added to the current, daily and all-time totals alike. For example, 10
            // added to 100, 20 and 500 gives 110, 30 and 510.
            WidgetShop.EMoney += state.EMoney;
            //添加当日奖励数值显示
            WidgetShop.DEMoney += state.EMoney;
            WidgetShop.HEMoney += state.EMoney;
            EventDispatcher.Instance.DispatchEvent(new ShowEvent(ShowEvent.REFRUSH_MONEY_STATE, null));
        }
    }

    public void RefrushBang()
    {
        EventDispatcher.Instance.DispatchEvent(new ShowEvent(ShowEvent.REFRUSH_MONEY, null));
    }
}
