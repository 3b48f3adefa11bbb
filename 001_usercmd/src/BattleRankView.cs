    /*
     * Shows the battle kill ranking: RankItem wraps one prefab row, setting its rank number and
     * top-three badge at creation and filling name and kill count from a MsgPlayer, and
     * BattleRankView builds ten such rows in a grid. RefreshRankData copies up to ten entries from
     * BattleDataModel.m_lstTopPlayers into the rows, hides unused rows, resizes the background to
     * fit, and stacks the player's own rank row and the spectator count beneath it. Positions are
     * recomputed on every refresh from the background's height, so the three blocks stay aligned
     * as the list grows or shrinks.
     */
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// 战场排行榜.
    /// </summary>
    class RankItem
    {
        private GameObject _firstTitleBG;
        private GameObject _secondTitleBG;
        private GameObject _thirdTitleBG;
        private UILabel _userNameLabel;
        private UILabel _killerCountLabel;
        private UILabel _rankLabel;
        private GameObject _displayObj;
        /// <summary>
        /// Changed only in ShowOrHide; SetData activates the row whenever it is false, which brings
        /// back rows hidden after an earlier shorter list.
        /// </summary>
        private bool _blIsShow;

        public RankItem(GameObject displayObj, uint index)
        {
            _displayObj = displayObj;
            Init(index);
            _blIsShow = false;

        }
        /// <summary>
        /// Static, so one value is shared by every row; outside team mode SetData stores the local
        /// hero's death count here whenever the hero's entry is set.
        /// </summary>
        public static int selfDeam = 0;
        void Init(uint index)
        {
            Transform trans = _displayObj.transform;
            _firstTitleBG = trans.Find("1St").gameObject;
            _secondTitleBG = trans.Find("2St").gameObject;
            _thirdTitleBG = trans.Find("3St").gameObject;
            _userNameLabel = trans.Find("Label_RankingList").GetComponent<UILabel>();
            _killerCountLabel = trans.Find("Label_KillCount").GetComponent<UILabel>();
            _rankLabel = trans.Find("Label_Ranking").GetComponent<UILabel>();
            // index is the 1-based rank; only ranks 1 to 3 activate a badge here.
            if (index == 1)
            {
                _firstTitleBG.SetActive(true);
            }
            else if (index == 2)
            {
                _secondTitleBG.SetActive(true);
            }
            else if (index == 3)
            {
                _thirdTitleBG.SetActive(true);
            }
            _rankLabel.text = index.ToString();
        }

        public void SetData(usercmd.MsgPlayer value)
        {
            BattleDataModel dataModel = Singleton<BattleDataModel>.Instance;
            // An offline player shows "--" instead of a kill count.
            if (value.IsOffline)
            {
                _killerCountLabel.text = "--";
            }
            else
            {
                _killerCountLabel.text = value.KillNum.ToString();
            }
            string name;
            // In team mode the message name is used as is and the kill label is rewritten with
            // KillNum, so the offline marker set above does not remain there.
            if (dataModel.m_intBattleMode == BattleType.TEAM)
            {
                name = value.name;
                _killerCountLabel.text = string.Format("{0}", value.KillNum);

            }

            else
            {
                // Outside team mode a locally known Player's name is preferred, and the message
                // name is the fallback when PlayerMgr has no such player.
                Player player = Singleton<PlayerMgr>.Instance.GetPlayer(value.Id);
                string playerName;
                if (player == null)
                {
                    playerName = value.name;
                }
                else
                {
                    playerName = player.m_playerModelData.m_playerData.name;
                }
                // The local hero, matched by PlayerMgr.HeroIDInRoom, gets NGUI [u] underline
                // markup so its name is drawn underlined.
                name = value.Id == PlayerMgr.HeroIDInRoom ? "[u]" + playerName + "[/u]" : playerName;
                if (value.Id == PlayerMgr.HeroIDInRoom)
                {
                    RankItem.selfDeam = (int)value.DeadNum;
                }
            }
            _userNameLabel.text = name;
            if (!_blIsShow)
            {
                _displayObj.SetActive(true);
            }
        }

        public void ShowOrHide(bool isShow)
        {
            // Unlike SetData this also records the state, so later SetData calls skip SetActive
            // until the row is hidden again.
            _displayObj.SetActive(isShow);
            _blIsShow = isShow;
        }
    }

    public class BattleRankView : UIBaseView
    {
        /// <summary>
        /// 排名列表
        /// </summary>
        private List<RankItem> _lstRankItem;

        private GameObject _rankItemPrefab;
        private GameObject _selfRankObj;
        private GameObject _watchObj;
        private UISprite _rankItemBG;

        /// <summary>
        /// 观战数量
        /// </summary>
        private UILabel _watchLabel;
        /// <summary>
        /// 自己排名
        /// </summary>
        private UILabel _selfRankLabel;
        private UILabel _selfNameLabel;
        private UILabel _selfKillLabel;
        private UIGrid _rankItemGrid;

        private float _selfRankObjY;
        private float _watchObjY;

        public BattleRankView()
            : base()
        { }

        protected override void InitView()
        {
            base.InitView();
            _rankItemPrefab = _opLogicBase.GetGameObject("RankItem");
            _selfRankObj = _opLogicBase.GetGameObject("SelfRankItem");
            _watchObj = _opLogicBase.GetGameObject("Sprite_Audience");
            _rankItemBG = _opLogicBase.GetComponent<UISprite>("Sprite_BackGround");
            _watchLabel = _opLogicBase.GetComponent<UILabel>("Watch_NumLabel");
            _selfRankLabel = _opLogicBase.GetComponent<UILabel>("Self_RankLabel");
            _selfNameLabel = _opLogicBase.GetComponent<UILabel>("Self_NameLabel");
            _selfKillLabel = _opLogicBase.GetComponent<UILabel>("Self_KillLabel");
            _rankItemGrid = _opLogicBase.GetComponent<UIGrid>("RankGrid");

            _lstRankItem = new List<RankItem>();
            RankItem item;
            //默认最多是10个
            int rankCount = 10;
            GameObject go;
            // Ten rows, ranks 1 to 10, are instantiated once under the grid; RefreshRankData
            // assumes exactly ten, with its own loop bound and cap of 10.
            for (uint i = 0; i < rankCount; i++)
            {
                go = NGUITools.AddChild(_rankItemGrid.gameObject, _rankItemPrefab);
                item = new RankItem(go, i + 1);
                _lstRankItem.Add(item);
            }
            // Reposition lays the new rows out by the grid's settings before any data arrives.
            _rankItemGrid.Reposition();

            _selfRankObjY = _rankItemBG.transform.localPosition.y - _rankItemBG.height - 2;
            _watchObjY = _selfRankObjY - 43;
        }

        /// <summary>
        /// 刷新观战人数
        /// </summary>
        public void RefreshWatcher()
        {
            BattleDataModel data = Singleton<BattleDataModel>.Instance;
            // A positive m_intWatchMeNum is appended in brackets after the total, e.g. 12 and 3
            // give "观看人数：12(3)"; zero shows only the total.
            if (data.m_intWatchMeNum > 0)
            {
                _watchLabel.text = "观看人数：" + data.m_intWatchNum.ToString() + "(" + data.m_intWatchMeNum.ToString() + ")";
            }
            else
            {
                _watchLabel.text = "观看人数：" + data.m_intWatchNum.ToString();
            }
        }

        /// <summary>
        /// 刷新击杀排行
        /// </summary>
        public void RefreshRankData()
        {
            List<usercmd.MsgPlayer> lst = Singleton<BattleDataModel>.Instance.m_lstTopPlayers;
            // With no list yet nothing is touched, and the previous rows, background and positions
            // remain.
            if (null == lst)
            {
                return;
            }

            // Entries past the tenth are ignored; rows beyond the list length are hidden.
            for (int i = 0; i < 10; i++)
            {
                if (i < lst.Count)
                {
                    _lstRankItem[i].SetData(lst[i]);
                }
                else
                {
                    _lstRankItem[i].ShowOrHide(false);
                }
            }
            // An empty list hides the background; otherwise its height is 30 per shown row plus
            // 10, e.g. 4 players give 130 and 15 players are capped at 10 rows, giving 310.
            if (0 == lst.Count)
            {
                _rankItemBG.gameObject.SetActive(false);
            }
            else
            {
                _rankItemBG.gameObject.SetActive(true);
                int max = lst.Count > 10 ? 10 : lst.Count;
                _rankItemBG.height = max * 30 + 10;
            }

            // Recomputed from the new height so the blocks below follow the list's bottom edge.
            _selfRankObjY = _rankItemBG.transform.localPosition.y - _rankItemBG.height - 2;

            uint battleType = Singleton<MapConfigMgr>.Instance.GetCurrentMapType();
            //隐藏自己的游戏排名,移动观战人数
            if (battleType == MapType.Team_Battle)
            {
                // In team battles the own-rank row is hidden and the watcher line moves up into
                // its slot.
                _selfRankObj.SetActive(false);
                _watchObjY = _selfRankObjY;
            }
            else
            {
                // Elsewhere the own row sits at x -115 below the list and is filled and shown by
                // OnRefreshSelf, and the watcher line goes 43 lower.
                _selfRankObj.transform.localPosition = new Vector3(-115, _selfRankObjY, 0);
                OnRefreshSelf();
                _watchObjY = _selfRankObjY - 43;
            }

            _watchObj.transform.localPosition = new Vector3(-115, _watchObjY, 0);
            RefreshWatcher();
        }

        public void OnRefreshSelf()
        {
            // Without a hero the name label keeps whatever it showed last; kills and rank always
            // come from BattleDataModel.
            if (Singleton<PlayerMgr>.Instance.m_hero != null)
            {
                _selfNameLabel.text = Singleton<PlayerMgr>.Instance.m_hero.m_playerModelData.m_playerData.name;
            }
            _selfKillLabel.text = Singleton<BattleDataModel>.Instance.m_intSelfKillNum.ToString();
            _selfRankLabel.text = Singleton<BattleDataModel>.Instance.m_intSelfRank.ToString();
            // Always activates the row; RefreshRankData calls this only on non-team maps, and
            // BattlePanel routes Refresh_Self here only on personal battle maps.
            _selfRankObj.SetActive(true);
        }
    }
