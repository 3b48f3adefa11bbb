/*
 * End-of-match results screen. ShowUI binds the scroll view and builds one PlayerRankItem per
 * player from the end-room message. It then drops the network connection and, unless the local
 * user was only watching, records a battle-end event and game step for single or team maps. Once
 * the rows exist, it asks the battle data model which players the user follows, and the callback
 * lets each row update its follow controls. CloseUI destroys the rows, so the next showing starts
 * from an empty list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using usercmd;

public class GameOverPanel : Pop_GameOverPanel
{
    private List<PlayerRankItem> _lstOtherRank;
    private GameObject _uiRankItem;
    private UIScrollView _scrollView;

    public GameOverPanel() { }

    public override void ShowUI(string uiName, object arg = null)
    {
        // The arg parameter is not passed on; this panel reads its data from BattleDataModel
        // instead.
        base.ShowUI(uiName, null);
        _scrollView = _OPLogicBase.GetComponent<UIScrollView>("RankListPanel");
        InitData();
        NetManager.instance.Disconnect(true);

        if (Singleton<BattleDataModel>.Instance.m_intBattleMode != BattleType.WATCHING)
        {
            if (Singleton<MapConfigMgr>.Instance.GetCurrentMapType() == MapType.Persional_Battle)
            {
                Singleton<GameAnalysisMgr>.Instance.AddAnalysis(UMengLevel.Single_Battle_End);
                ReportTool.SendGameStep(GameStep.Single_Game_Over);
            }
            else
            {
                Singleton<GameAnalysisMgr>.Instance.AddAnalysis(UMengLevel.Team_Battle_End);
                ReportTool.SendGameStep(GameStep.TeamGame_Over);
            }
        }
    }

    public override void CloseUI()
    {
        base.CloseUI();
        DisposeRankItem();
    }

    private void DisposeRankItem()
    {
        if (_lstOtherRank != null)
        {
            // Destroys the rows from last to first and nulls each slot before clearing.
            // _lstOtherRank stays null until InitData builds it again.
            for (int i = _lstOtherRank.Count - 1; i >= 0; i--)
            {
                _lstOtherRank[i].Destroy();
                _lstOtherRank[i] = null;
            }
            _lstOtherRank.Clear();
            _lstOtherRank = null;
        }
    }

    /// <summary>
    /// 初始化面板数据
    /// </summary> 
    private void InitData()
    {
        if (Singleton<PlayerMgr>.Instance.m_hero != null)
        {
            Singleton<PlayerMgr>.Instance.m_hero.BHTreeData.Stop();
        }

        UIEventListener.Get(Button_OneMore).onClick = OnPlayOneMore;

        MsgEndRoom endInfo = Singleton<BattleDataModel>.Instance.m_msgEndRoom;
        // With no end message or no player list, the panel shows no rows and no follow check is
        // requested.
        if (endInfo == null || endInfo.players == null)
            return;

        // PlayerSort orders by rank ascending, then by most kills, then by fewest deaths.
        endInfo.players.Sort(new PlayerSort());

        _lstOtherRank = new List<PlayerRankItem>();
        PlayerRankItem rankItem;
        EndPlayer endPlayer;
        string uidList = string.Empty;
        for (int i = 0; i < endInfo.players.Count; i++)
        {
            endPlayer = endInfo.players[i];
            if (endPlayer == null) continue;
            ulong uid = endPlayer.Uid;
            // Only uids below long.MaxValue that are not the local user go into the follow query.
            // For uids 5, 7 and 9 with a local id of 7, the list becomes "5,9".
            if (uid < (ulong)long.MaxValue && uid != LocalDataManager.ID)
            {
                if (!string.IsNullOrEmpty(uidList)) uidList += "," + uid.ToString();
                else uidList += uid.ToString();
            }

            rankItem = new PlayerRankItem();
            // Each row is a clone of the UI_RankItem template placed under the grid and named by
            // its rank.
            GameObject rankRoot = NGUITools.AddChild(Grid_RankList.gameObject, UI_RankItem);
            rankRoot.name = endInfo.players[i].Rank.ToString();
            rankItem.setObj(rankRoot);
            rankItem.SetData(endInfo.players[i]);
            _lstOtherRank.Add(rankItem);
        }
        Grid_RankList.Reposition();
        MainEntry.Instance.StartCoroutine(UpdateScrollView());
        Singleton<BattleDataModel>.Instance.ReqCheckFollows(OnCheckFollowBack, uidList);
    }

    private void OnCheckFollowBack()
    {
        // The list is null if the panel closed before the reply arrived or if no players were
        // built.
        if (_lstOtherRank == null) return;
        for (int i = 0; i < _lstOtherRank.Count; i++)
        {
            _lstOtherRank[i].CheckFollowStatu();
        }
    }

    /// <summary>再来一局按钮处理</summary> 
    private void OnPlayOneMore(GameObject go)
    {
        Singleton<BattleDataModel>.Instance.m_blIsEndRoom = false;
        Singleton<UIManager>.Instance.ShowUI(GamePanelResName.Login);
        Singleton<GameStageMachine>.Instance.ChangeStage(GameStageMachine.StageType.Login);
    }

    private IEnumerator UpdateScrollView()
    {
        // Resets the scroll view twice, once at the end of this frame and once at the end of the
        // next, both after the grid has been repositioned.
        yield return new WaitForEndOfFrame();
        _scrollView.ResetPosition();
        yield return new WaitForEndOfFrame();
        _scrollView.ResetPosition();
    }
}

class PlayerSort : IComparer<EndPlayer>
{
    public PlayerSort() { }

    public int Compare(EndPlayer playerA, EndPlayer playerB)
    {
        // Example: A at rank 1 with 3 kills against B at rank 1 with 5 kills returns 1, so B sorts
        // first. Equal rank, kills and deaths return 0, and every remaining case returns 1.
        if (playerA.Rank < playerB.Rank) return -1;
        if (playerA.Rank == playerB.Rank)
        {
            if (playerA.KillNum > playerB.KillNum)
                return -1;
            else if (playerA.KillNum == playerB.KillNum && playerA.DeadNum < playerB.DeadNum)
                return -1;
            else if (playerA.KillNum == playerB.KillNum && playerA.DeadNum == playerB.DeadNum)
                return 0;
        }
        return 1;
    }
}
