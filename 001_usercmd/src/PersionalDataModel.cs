/*
 * Caches the latest detail and match-list responses fetched over HTTP for a given uid. Each
 * request wraps the caller's callback: on error neither the cache nor the callback is touched, and
 * on success the cache is overwritten and then passed on. Responses for different uids overwrite
 * the same fields.
 */
using UnityEngine;
using System;
using usercmd;

public class PersionalDataModel : Singleton<PersionalDataModel>
{
    public RetDetailInfo m_detailData
    {
        get;
        private set;
    }

    public RetMatchList m_matchData
    {
        get;
        private set;
    }

    /// <summary>
    /// Neither request method sets this.
    /// </summary>
    public ulong m_uid { get; set; }//个人信息 玩家UID

    public void ReqPersionalData(ulong uid, Action<RetDetailInfo> callBack = null)
    {
        Action<RetDetailInfo, RetErrorMsg> callback = (data, err) =>
        {
            if (err != null)
            {
                return;
            }
            m_detailData = data;
            if (callBack != null)
            {
                callBack(m_detailData);
            }
        };
        NetworkUpdater.instance.HttpReqDetailInfo(callback, uid);
    }

    public void ReqPersionalMatchData(ulong uid, Action<RetMatchList> callBack = null)
    {
        Action<RetMatchList, RetErrorMsg> callback = (data, err) =>
        {
            if (err != null)
            {
                return;
            }
            m_matchData = data;
            if (callBack != null)
            {
                callBack(m_matchData);
            }
        };
        NetworkUpdater.instance.HttpReqMathList(callback, uid);
    }
}
