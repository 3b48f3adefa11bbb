/*
 * Lists a user's match ranking records. Show asks the personal data model for the match list, and
 * the reply callback makes the view visible, clears the previous rows and clones one row prefab
 * per record into a grid. The rows are kept in _lstRank so the next reply can destroy them first.
 */
using System.Collections.Generic;
using usercmd;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// 个人战绩比赛排名
/// </summary>
class MatchView : UIBaseView
{
    private UIGrid _rankGrid;
    private List<RecordRankItem> _lstRank=null;
    private GameObject _rankItemPrefab;
    

    protected override void InitView()
    {
        base.InitView();
        _rankGrid = _opLogicBase.GetComponent<UIGrid>("Grid_RankList");
        _rankItemPrefab = _opLogicBase.GetGameObject("UI_RecordRankItem");
    }


    public override void Show(object arg = null)
    {
        ulong uid = ulong.Parse(arg.ToString());
        Singleton<PersionalDataModel>.Instance.ReqPersionalMatchData(uid, PersionalMatchDataBack);
    }

    public override void Hide(object arg = null)
    {
        base.Hide(arg);
        DisplayObject.SetActive(false);
    }

    private void PersionalMatchDataBack(RetMatchList value)
    {
        // The view becomes visible only here, once the reply arrives, and not in Show; an empty or
        // null list leaves it visible with no rows.
        base.Show(null);
        DisplayObject.SetActive(true);
        ClearAllRankItem();
        if (null == value.Datas || value.Datas.Count == 0 )
            return;
        _lstRank = new List<RecordRankItem>();
        // Walks the records from last to first, so the last record becomes the grid's first row;
        // with three records, rows are built for indexes 2, 1, 0.
        for (int i = value.Datas.Count - 1; i >= 0; -- i)
        {
            RecordRankItem rank = new RecordRankItem();
            GameObject sub = NGUITools.AddChild(_rankGrid.gameObject, _rankItemPrefab);
            rank.setObj(sub);
            rank.SetData(value.Datas[i]);
            _lstRank.Add(rank);

        }
        _rankGrid.Reposition();
    }

    private void ClearAllRankItem()
    {
        if (null != _lstRank)
        {
            for (int i = _lstRank.Count - 1; i >= 0;--i )
            {
                _lstRank[i].Destroy();
                _lstRank[i] = null;
            }
            _lstRank.Clear();
            _lstRank = null;
        }
    }
}
