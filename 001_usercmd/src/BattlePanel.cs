    /*
     * Runs the in-battle HUD: on first show Init wires child views for power and bombs, the kill
     * ranking, the joystick, the spectator exit countdown, the microphone and team arrows onto
     * named nodes. Each ShowUI subscribes to battle events, restarts a timer that redraws the
     * remaining time, refreshes the ranking and sets the sub-views up for the current map type.
     * CloseUI unsubscribes and hides or clears them. Ping changes recolor a label and an icon in
     * three bands.
     */
    using System;
    using UnityEngine;

    /// <summary>
    /// 战斗界面
    /// </summary>
    public class BattlePanel : UIbase
    {
        /// <summary>
        /// Id of the repeating time-display timer; a value above zero is treated as a timer to
        /// delete before adding another.
        /// </summary>
        private uint _timerID;
        /// <summary>
        /// 战斗时间
        /// </summary>
        private UILabel _timeLabel;
        /// <summary>
        /// 进度条和炸弹界面
        /// </summary>
        private BombAndPowerView _bombAndPowerView;
        /// <summary>
        /// 排名界面
        /// </summary>
        private BattleRankView _rankView;
        /// <summary>
        /// 摇杆界面
        /// </summary>
        private BattleOperateView _operateView;
        /// <summary>
        /// 退出视察界面
        /// </summary>
        private WatchPlayerExitLogicView _exitView;
        /// <summary>
        /// ping值
        /// </summary>
        private UILabel _pingLabel;
        private UISprite _pingTexture;

        private MicView _micView;

        private TeamArrowView _teamArrowView;

        private UILabel _PractiseLab;

        //0 - 99ms, 100 - 199ms, > 199ms
        public static Color NetStatColor0 = new Color(103f / 256f, 230f / 256f, 0, 1);
        /// <summary>
        /// Channels are divided by 256, so each lands slightly below its nominal byte value; these
        /// two are the middle and worst bands used by OnPingChange.
        /// </summary>
        public static Color NetStatColor1 = new Color(233f / 256f, 208f / 256f, 0, 1);
        public static Color NetStatColor2 = new Color(225f / 256f, 32f / 256f, 0, 1);

        /// <summary>
        /// Called by UIbase.ShowUI only while the panel has no root object yet, so these lookups
        /// and AddComponent calls happen once per created panel rather than on every show.
        /// </summary>
        public override void Init()
        {
            base.Init();
            isFilm = true;
            //战斗时间
            _timeLabel = _OPLogicBase.GetComponent<UILabel>("Label_Time");

            // Each sub-view runs its own InitView when SetDisplayObject binds it to its node.
            _bombAndPowerView = new BombAndPowerView();
            _bombAndPowerView.SetDisplayObject(_OPLogicBase.GetGameObject("Power"));

            _rankView = new BattleRankView();
            _rankView.SetDisplayObject(_OPLogicBase.GetGameObject("Sprite_RankingList"));

            _operateView = new BattleOperateView();
            _operateView.SetDisplayObject(_OPLogicBase.GetGameObject("OperateLogic"));

            _pingLabel = _OPLogicBase.GetComponent<UILabel>("Label_Ping");
            _pingTexture = _OPLogicBase.GetComponent<UISprite>("Sprite_Ping");
            // Called with a null event to paint the initial ping state before any Ping_Change
            // arrives; the handler never reads its argument.
            OnPingChange(null);

            //观战退出
            _exitView = new WatchPlayerExitLogicView();
            _exitView.SetDisplayObject(_OPLogicBase.GetGameObject("Sprite_WatchExit"));

            GameObject micObj = _OPLogicBase.GetGameObject("GameObj_Mic");
            // Reuses a MicView already on the node and adds one only when missing, so the node
            // never gets a second one; the team arrow view below follows the same pattern.
            _micView = micObj.GetComponent<MicView>();
            if (_micView == null)
            {
                _micView = micObj.AddComponent<MicView>();
            }


            GameObject arrowObj = _OPLogicBase.GetGameObject("GameObj_Arrow");
            _teamArrowView = arrowObj.GetComponent<TeamArrowView>();
            if (_teamArrowView == null)
            {
                _teamArrowView = arrowObj.AddComponent<TeamArrowView>();
            }

            // Looked up by path from the root rather than through _OPLogicBase; ShowUI clears this
            // label on every show.
            _PractiseLab = m_gameobj.transform.FindChild("Power/Practise/Label").GetComponent<UILabel>();
        }

        private void OnPingChange(BaseEvent evt)
        {
            // Only the label is null-checked, so the ping sprite is expected to exist whenever the
            // label does.
            if (_pingLabel != null)
            {
                // The ping is truncated to an int and banded, e.g. 99 uses color 0, 150 color 1
                // and 250 color 2, for both sprite and text.
                int ping = (int)Singleton<BallCmdModel>.Instance.m_pingTime;
                if (ping < 100)
                {
                    _pingTexture.color = NetStatColor0;
                    _pingLabel.color = NetStatColor0;
                }
                else if (ping < 200)
                {
                    _pingTexture.color = NetStatColor1;
                    _pingLabel.color = NetStatColor1;
                }
                else
                {
                    _pingTexture.color = NetStatColor2;
                    _pingLabel.color = NetStatColor2;
                }
                _pingLabel.text = string.Concat(ping, "ms");
            }
        }

        /// <summary>
        /// 添加事件
        /// </summary>
        private void AddEvent()
        {
            //总览排行榜变化
            EventDispatcher.Instance.AddEventListener(BattleEvent.Refresh_TopPlayers, OnRefreshTopPlayers);
            EventDispatcher.Instance.AddEventListener(BattleEvent.Ping_Change, OnPingChange);
            EventDispatcher.Instance.AddEventListener(BattleEvent.View_Exit_Match, OnViewedExitMatch);
            EventDispatcher.Instance.AddEventListener(BattleEvent.Watcher_Change, OnWatcherChange);

            // Refresh_Self is subscribed only on personal battle maps; RemoveEvent repeats the
            // same map check, so the pair matches while the map type stays the same.
            if (Singleton<MapConfigMgr>.Instance.GetCurrentMapType() == MapType.Persional_Battle)
            {
                EventDispatcher.Instance.AddEventListener(BattleEvent.Refresh_Self, OnRefreshSelf);
            }

            // Deleting the previous timer first means repeated ShowUI calls replace the clock
            // instead of stacking a second one.
            if (_timerID > 0)
            {
                TimerHeap.DelTimer(_timerID);
            }
            //计时器
            _timerID = TimerHeap.AddTimer(0, 1000, OnUpdateTime);
        }

        private void RemoveEvent()
        {
            //总览排行榜变化
            EventDispatcher.Instance.RemoveEventListener(BattleEvent.Refresh_TopPlayers, OnRefreshTopPlayers);
            EventDispatcher.Instance.RemoveEventListener(BattleEvent.Ping_Change, OnPingChange);
            EventDispatcher.Instance.RemoveEventListener(BattleEvent.View_Exit_Match, OnViewedExitMatch);
            EventDispatcher.Instance.RemoveEventListener(BattleEvent.Watcher_Change, OnWatcherChange);
            if (Singleton<MapConfigMgr>.Instance.GetCurrentMapType() == MapType.Persional_Battle)
            {
                EventDispatcher.Instance.RemoveEventListener(BattleEvent.Refresh_Self, OnRefreshSelf);
            }

            if (_timerID > 0)
            {
                TimerHeap.DelTimer(_timerID);
            }
        }

        #region 外部事件监听
        /// <summary>
        /// Reached only on personal battle maps, the one case in which AddEvent subscribes it.
        /// </summary>
        private void OnRefreshSelf(BaseEvent evt)
        {
            _rankView.OnRefreshSelf();
        }
        /// <summary>
        /// 更新战斗时间
        /// </summary>
        private void OnUpdateTime()
        {
            // Formats the remaining battle time from BattleDataModel through QQMath.GetCountTime;
            // called by the timer, on ranking updates and on show.
            _timeLabel.text =QQMath.GetCountTime(Singleton<BattleDataModel>.Instance.GetLastTime());
        }
        /// <summary>
        /// 更新排名
        /// </summary>
        private void OnRefreshTopPlayers(BaseEvent evt)
        {
            // The time label is redrawn along with the ranking, so it also catches up on each
            // Refresh_TopPlayers event.
            OnUpdateTime();
            _rankView.RefreshRankData();
        }
        /// <summary>
        /// 更新观战人数
        /// </summary>
        private void OnWatcherChange(BaseEvent evt)
        {
            _rankView.RefreshWatcher();
        }
        #endregion
        public override void ShowUI(string uiName, object arg = null)
        {
            // base.ShowUI creates the root and runs Init on the first show; arg is not passed down
            // there and goes only to the operate view.
            base.ShowUI(uiName);
            // Events are added after base.ShowUI, so no handler runs before Init has filled the
            // fields.
            AddEvent();
            OnUpdateTime();
            _rankView.RefreshRankData();
            if (_bombAndPowerView != null)
            {
                _bombAndPowerView.OnInitHeroPowerAndBomb();
            }
            _operateView.Show(arg);

            // Team arrows are shown only on team battle maps and hidden on every other map type.
            if (Singleton<MapConfigMgr>.Instance.GetCurrentMapType() == MapType.Team_Battle)
            {
                _teamArrowView.Show();
            }
            else
            {
                _teamArrowView.Hide();
            }
            _PractiseLab.text = String.Empty;
        }

        /// <summary>
        /// 观战退出
        /// </summary>
        private void OnViewedExitMatch(BaseEvent evt)
        {
            // _exitView is created in Init; if it is missing the event is only logged.
            if (_exitView == null)
            {
                Debuger.LogWarning("[BattlePanel.OnViewedExitMatch() => 退出观战提示界面为null..]");
                return;
            }
            _exitView.Show();
        }

        public override void CloseUI()
        {
            // base.CloseUI only deactivates the root, so the panel and its sub-views are reused by
            // the next ShowUI.
            base.CloseUI();
            RemoveEvent();
            if (_operateView != null)
            {
                _operateView.Hide();
            }
            if (_bombAndPowerView != null)
            {
                _bombAndPowerView.Clear();
            }
        }
    }
