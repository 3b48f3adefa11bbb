/*
 * Keeps the player's relation data, filled from HTTP replies through NetworkUpdater: status
 * counters, the friend or follow list, the enemy list and the ban list. Each request wraps the
 * caller's callback in a handler that ignores a reply carrying an error or no message, stores the
 * data, then calls the callback. The status reply also sets four red-dot counters, and RelationNum
 * is their sum. ClearAddNumByType zeroes one counter. Both paths dispatch RELATION_NUMCHANGE so
 * listeners can redraw the markers.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using usercmd;

public class RelationDataModel : Singleton<RelationDataModel>
{
    #region 关系属性
    public RetRelationStat m_relationStatuData { get; private set; }
    public List<RelationUser> m_lstRelationUser { get; private set; }
    public List<RetBlackList.BlackUser> m_lstEnemyData { get; private set; }
    public List<RetBanInfoList.BanInfoMsg> m_lstBansData { get; private set; }
    #endregion

    /// <summary>
    /// When both users have the same State and a non-empty Msg, they are ordered by the number
    /// before the first comma in Msg, ascending. Otherwise the higher State comes first.
    /// </summary>
    [Obsolete]
    int Compare(RelationUser one, RelationUser two)
    {
        if (two.State == one.State && !string.IsNullOrEmpty(one.Msg) && !string.IsNullOrEmpty(two.Msg))
        {
            return ulong.Parse(one.Msg.Split(',')[0]).CompareTo(ulong.Parse(two.Msg.Split(',')[0]));

        }
        else return (int)(two.State - one.State);
    }

    /// <summary>
    /// 打开房关系页面
    /// </summary>
    public void ShowRelation()
    {
        // The relation panel opens only after the status request succeeds, because the callback is
        // skipped on error.
        Action call = () => { Singleton<UIManager>.Instance.ShowUI(GamePanelResName.Relation); };

        ReqRelationStatu(call);
    }
    #region 小红点标识处理
    //增加的数值
    public uint m_uintFansAddNum { get; private set; }                //粉丝增加的数量

    public uint m_uintFollowsAddNum { get; private set; }            //关注增加的数量
    public uint m_uintEnemyAddNum { get; private set; }              //仇人增加的数量
    public uint m_uintBansAddNum { get; private set; }               //黑名单增加的数量


    public void ReqRelationStatu(Action callBack, bool showLoading = true)
    {
        Action<RetRelationStat, RetErrorMsg> call = (msg, err) =>
        {
            // An error or empty reply leaves the old data and counters unchanged and skips both
            // the event and the callback.
            if (err != null || msg == null) return;
            m_relationStatuData = msg;
            // A zero count from the server does not clear a counter; only ClearAddNumByType resets
            // one to 0.
            if (m_relationStatuData.FollowAddNum > 0)
            {
                m_uintFollowsAddNum = m_relationStatuData.FollowAddNum;
            }
            if (m_relationStatuData.FansAddNum > 0)
            {
                m_uintFansAddNum = m_relationStatuData.FansAddNum;
            }
            if (m_relationStatuData.BlackAddNum > 0)
            {
                m_uintEnemyAddNum = m_relationStatuData.BlackAddNum;
            }
            if (m_relationStatuData.BansAddNum > 0)
            {
                m_uintBansAddNum = m_relationStatuData.BansAddNum;
            }
            EventDispatcher.Instance.DispatchEvent(new LoginEvent(LoginEvent.RELATION_NUMCHANGE));
            if (callBack != null) callBack();
            return;
        };

        NetworkUpdater.instance.HttpReRelationStat(call, showLoading);
    }

    /// <summary>
    /// 清除某一个类型下的红点标示
    /// </summary>
    /// <param name="tab"></param>
    public void ClearAddNumByType(RelationTabType tab)
    {
        switch (tab)
        {
            case RelationTabType.Attent:
                m_uintFollowsAddNum = 0;
                break;
            case RelationTabType.Fans:
                m_uintFansAddNum = 0;
                break;
            case RelationTabType.Enemy:
                m_uintEnemyAddNum = 0;
                break;
            case RelationTabType.Black:
                m_uintBansAddNum = 0;
                break;
            default:
                break;
        }
        EventDispatcher.Instance.DispatchEvent(new LoginEvent(LoginEvent.RELATION_NUMCHANGE));
    }

    /// <summary>
    /// For example, 2 new fans and 1 new follow with no enemy or ban additions give 3.
    /// </summary>
    public uint RelationNum
    {
        get { return m_uintFollowsAddNum + m_uintFansAddNum + m_uintEnemyAddNum + m_uintBansAddNum; }
    }
    #endregion

    public void ReqFriendOrFollowList(Action callBack, uint min = 0, uint max = 100)
    {
        Action<RetFriendList, RetErrorMsg> call = (msg, err) =>
        {
            if (err != null || msg == null) return;
            m_lstRelationUser = msg.Players;
            if (callBack != null) callBack();
        };
        Action<RetFollowList, RetErrorMsg> call2 = (msg, err) =>
        {
            if (err != null || msg == null) return;
            m_lstRelationUser = msg.Players;
            if (callBack != null) callBack();
        };
        // LocalDataManager.isReqFriend chooses the friend or the follow request. Both replies
        // store their Players in the same m_lstRelationUser field.
        if (LocalDataManager.isReqFriend)
            NetworkUpdater.instance.HttpReqFirendList(call, min, max);
        else
            NetworkUpdater.instance.HttpReqFollowList(call2, min, max);
    }


    /// <summary>
    /// Fan pages are not stored on the model; the player list from the reply goes straight to the
    /// callback. The default range is 0 to 5.
    /// </summary>
    public void ReqFansList(Action<List<RetFansList.FanUser>> callBack, uint min = 0, uint max = 5)
    {
        Action<RetFansList, RetErrorMsg> call = (msg, err) =>
        {
            if (err != null || msg == null) return;
            if (callBack != null) callBack(msg.players);
        };
        NetworkUpdater.instance.HttpReqFansList(call, min, max);
    }

    public void ReqEnemyList(Action callBack)
    {
        Action<RetBlackList, RetErrorMsg> call = (msg, err) =>
        {
            if (msg == null || err != null) return;
            m_lstEnemyData = msg.players;
            // Reverse works in place on the same list object the reply holds, so the reply's own
            // players list is reversed as well.
            m_lstEnemyData.Reverse();
            if (callBack != null) callBack();
        };
        NetworkUpdater.instance.HttpReqEnemyList(call);
    }

    public void ReqBansList(Action callBack)
    {
        Action<RetBanInfoList, RetErrorMsg> call = (msg, err) =>
        {
            if (msg == null || err != null) return;

            m_lstBansData = msg.Data;
            if (callBack != null) callBack();
        };
        NetworkUpdater.instance.HttpReqBansList(call);
    }
}
