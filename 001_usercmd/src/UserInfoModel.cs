/*
 * Caches the player's detail info and match list from HTTP replies and announces changes with
 * PersionalDataEvents. Both request methods can skip the network: with forceRefresh false and data
 * already loaded, they only dispatch the change event again. The match list is also fetched again
 * while m_blMathlstDataIsDirty is set; the flag starts true and is cleared by each successful
 * fetch.
 */
using UnityEngine;
using System;
using usercmd;
public class UserInfoModel : Singleton<UserInfoModel>
{
    public UserInfoModel()
    {
        m_blMathlstDataIsDirty = true;
    }
    public RetDetailInfo m_retDetailInfo { get; private set; }

    /// <summary>
    /// Reads 0, and ignores writes, until detail info has been loaded.
    /// </summary>
    public uint PlayNum
    {
        get { return m_retDetailInfo != null ? m_retDetailInfo.PlayNum : 0; }
        set { if (m_retDetailInfo != null) m_retDetailInfo.PlayNum = value; }
    }

    public RetMatchList m_matchList { get; private set; }

    public bool m_blMathlstDataIsDirty { get; set; }

    public void ReqUserDetailInfoData(bool forceRefresh = true, Action callBack = null)
    {
        // The cached path dispatches the change event but does not run callBack.
        if (m_retDetailInfo != null && forceRefresh == false)
        {
            EventDispatcher.Instance.DispatchEvent(new PersionalDataEvent(PersionalDataEvent.USER_DETAIL_INFO_CHANGE));
            return;
        }
        Action<RetDetailInfo, RetErrorMsg> call = (value, err) =>
        {
            if (err != null) return;
            m_retDetailInfo = value;
            LocalDataManager.UserIcon = (int)m_retDetailInfo.Icon;
            EventDispatcher.Instance.DispatchEvent(new PersionalDataEvent(PersionalDataEvent.USER_DETAIL_INFO_CHANGE));
            if (callBack != null)
                callBack();
        };
        NetworkUpdater.instance.HttpReqDetailInfo(call, LocalDataManager.ID);
    }
    public void ReqUserMathList(bool forceRefresh = true)
    {
        if (m_matchList != null && forceRefresh == false && m_blMathlstDataIsDirty == false)
        {
            EventDispatcher.Instance.DispatchEvent(new PersionalDataEvent(PersionalDataEvent.USER_MATH_LIST_CHANGE));
            return;
        }
        Action<RetMatchList, RetErrorMsg> call = (list, err) =>
        {

            if (err != null) return;
            m_matchList = list;
            m_blMathlstDataIsDirty = false;
            EventDispatcher.Instance.DispatchEvent(new PersionalDataEvent(PersionalDataEvent.USER_MATH_LIST_CHANGE));
        };
        NetworkUpdater.instance.HttpReqMathList(call, LocalDataManager.ID);
    }
    public void ReqSetIcon(int icon)
    {
        Action<RetErrorMsg> call = (err) =>
        {
            // Continues when err is null or has RetCode 0. It then forces a fresh detail fetch,
            // whose reply sets the icon again from the server value.
            if (err != null && err.RetCode != 0) return;
            LocalDataManager.UserIcon = icon;
            ReqUserDetailInfoData();
        };
        NetworkUpdater.instance.HttpReqSetIcon(call, icon);
    }

    public bool isNovice
    {
        get
        {
            return false;
        }
    }
}
