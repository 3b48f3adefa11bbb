/*
 * Four leaderboard fetchers built the same way. Each casts the RankSubTabType to an int page type,
 * calls its matching HTTP request, and forwards the result. An error or null response gives the
 * callback a fresh empty list, so callers cannot tell a failure from an empty board. On success
 * value.Players is passed through as is. A null callback is skipped in both cases.
 */
using System;
using System.Collections.Generic;
using usercmd;

public class RankDataModel : Singleton<RankDataModel>
{
    /// <summary>
    /// Kill-count board, with entries of type RetEatNumRankList.EatUser.
    /// </summary>
    public void GetKillerRankDataByType(RankSubTabType type, Action<List<RetEatNumRankList.EatUser>> callBack)
    {
        Action<RetEatNumRankList, RetErrorMsg> callback = (value, err) =>
        {
            if (err != null || value == null)
            {
                if (callBack != null)
                {
                    callBack(new List<RetEatNumRankList.EatUser>());
                }
                return;
            }

            if (callBack != null)
            {
                callBack(value.Players);
            }
        };
        var pageType = (int)type;
        NetworkUpdater.instance.HttpKillerNumRankList(callback, pageType);
    }

    /// <summary>
    /// Fan-count board, with entries of type RetFansNumRankList.FansUser.
    /// </summary>
    public void GetFansRankDataByType(RankSubTabType type, Action<List<RetFansNumRankList.FansUser>> callBack)
    {
        Action<RetFansNumRankList, RetErrorMsg> callback = (value, err) =>
        {
            if (err != null || value == null)
            {
                if (callBack != null)
                {
                    callBack(new List<RetFansNumRankList.FansUser>());
                }
                return;
            }

            if (callBack != null)
            {
                callBack(value.Players);
            }
        };
        var pageType = (int)type;
        NetworkUpdater.instance.HttpRetFansNumRankList(callback, pageType);
    }

    /// <summary>
    /// Uses the same response and element types as the kill board, but calls the soul-count
    /// request.
    /// </summary>
    public void GetSoulNumRankDataByType(RankSubTabType type, Action<List<RetEatNumRankList.EatUser>> callBack)
    {
        Action<RetEatNumRankList, RetErrorMsg> callback = (value, err) =>
        {
            if (err != null || value == null)
            {
                if (callBack != null)
                {
                    callBack(new List<RetEatNumRankList.EatUser>());
                }
                return;
            }

            if (callBack != null)
            {
                callBack(value.Players);
            }
        };
        var pageType = (int)type;
        NetworkUpdater.instance.HttpRetSoulNumRankList(callback, pageType);
    }

    /// <summary>
    /// Level board, with entries of type RetGLevelRankList.LevelUser.
    /// </summary>
    public void GetLevelRankDataByType(RankSubTabType type, Action<List<RetGLevelRankList.LevelUser>> callBack)
    {
        Action<RetGLevelRankList, RetErrorMsg> callback = (value, err) =>
        {
            if (err != null || value == null)
            {
                if (callBack != null)
                {
                    callBack(new List<RetGLevelRankList.LevelUser>());
                }
                return;
            }

            if (callBack != null)
            {
                callBack(value.Players);
            }
        };
        var pageType = (int)type;
        NetworkUpdater.instance.HttpRetLevelNumRankList(callback, pageType);
    }
}
