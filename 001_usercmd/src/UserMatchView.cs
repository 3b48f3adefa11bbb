/*
 * Drives the match record tab. When shown, it subscribes to match-list changes and asks
 * UserInfoModel for the list; each change rebuilds one RecordRankItem row per record under the
 * rank grid. SetObject binds it to the panel object and must run before ShowUI. CloseUI hides the
 * view and unsubscribes.
 */
using UnityEngine;
using usercmd;
using System.Collections.Generic;

public class UserMatchView : Pop_UserInfoPanel
{
    private List<RecordRankItem> _lstRecordRankItem;
    private UIPlayTween _playtween;

    /// <summary>
    /// Works like UserDataView.SetObject but leaves the tween target unset.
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
        _playtween = m_gameobj.GetComponent<UIPlayTween>();
        if (_playtween == null)
        {
            _playtween = m_gameobj.AddComponent<UIPlayTween>();
        }
    }

    public override void ShowUI(string uiName, object arg=null)
    {
        this.GameObj_MatchRankView.SetActive(true);
        if (this._playtween != null)
        {
            _playtween.includeChildren = true;
            _playtween.resetOnPlay = true;
            this._playtween.Play(true);
        }

        EventDispatcher.Instance.AddEventListener(PersionalDataEvent.USER_MATH_LIST_CHANGE, OnMathChange);

        Singleton<UserInfoModel>.Instance.ReqUserMathList(true);
    }

    /// <summary>
    /// Old rows are always cleared first, so a null list or null records leave the grid empty.
    /// </summary>
    private void OnMathChange(BaseEvent evt)
    {

        ClearAllRankItem();
        RetMatchList data = Singleton<UserInfoModel>.Instance.m_matchList;

        if (data == null|| data.Datas == null)
            return;

        // List.Reverse works in place on the model's own list, so the rows are built in reversed
        // order.
        data.Datas.Reverse();

        _lstRecordRankItem = new List<RecordRankItem>();
        for (int i = 0; i < data.Datas.Count; i++)
        {
            RecordRankItem item = new RecordRankItem();
            GameObject go = NGUITools.AddChild(Grid_RankList.gameObject, UI_RecordRankItem);
            item.setObj(go);
            item.SetData(data.Datas[i]);
            _lstRecordRankItem.Add(item);
        }
        Grid_RankList.Reposition();
    }

    /// <summary>
    /// Destroys rows from back to front and drops the list; does nothing when no rows exist.
    /// </summary>
    private void ClearAllRankItem()
    {
        if (_lstRecordRankItem != null)
        {
            for (int i = _lstRecordRankItem.Count - 1; i >= 0; i--)
            {
                _lstRecordRankItem[i].Destroy();
                _lstRecordRankItem[i] = null;
            }
            _lstRecordRankItem.Clear();
            _lstRecordRankItem = null;
        }
    }
    public override void CloseUI()
    {
        this.GameObj_MatchRankView.SetActive(false);
        EventDispatcher.Instance.RemoveEventListener(PersionalDataEvent.USER_MATH_LIST_CHANGE, OnMathChange);
    }
}
