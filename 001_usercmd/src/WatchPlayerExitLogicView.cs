    /*
     * Shows a three-step countdown when a spectated match ends, then sends the spectator back to
     * login. Show stops camera following and starts a repeating timer; each tick updates the label
     * and counts down, and at zero the view hides, the login panel replaces the battle panel and
     * the game stage changes to Login.
     */
    using UnityEngine;

    /// <summary>
    /// 观战人员退出界面
    /// </summary>
    class WatchPlayerExitLogicView : UIBaseView
    {
        /// <summary>
        /// 倒数时间
        /// </summary>
        private UILabel _labelCDTime;
        private uint _timerID;
        //退出倒数
        private uint _exitTime;

        public WatchPlayerExitLogicView()
            : base()
        { }

        protected override void InitView()
        {
            _labelCDTime = _opLogicBase.GetComponent<UILabel>("Label_ExitCDTime");
            base.InitView();
        }

        public override void Show(object arg = null)
        {
            base.Show(arg);
            if (_timerID > 0)
            {
                TimerHeap.DelTimer(_timerID);
            }
            // The first tick comes one delay after Show, which has already set the label to 3.
            _timerID = TimerHeap.AddTimer(1000, 1000, OnExitTimeUpdate);
            _exitTime = 3;
            DisplayObject.SetActive(true);
            Singleton<CameraMgr>.Instance.StopOrContinueFollow(false);
            _labelCDTime.text = _exitTime.ToString();
        }

        //退出倒数时间更新
        private void OnExitTimeUpdate()
        {
            // Ticks show 3, 2, 1, then 0, when the exit runs; the count is checked before
            // decrementing, so the unsigned value never goes below zero.
            _labelCDTime.text = _exitTime.ToString();
            if (_exitTime <= 0)
            {
                //时间到果断将观战者弹到登陆界面
                OnExitWatchMatch();
                return;
            }
            _exitTime -= 1;
        }

        //观战者倒计时时间到后弹回登陆界面
        private void OnExitWatchMatch()
        {
            TimerHeap.DelTimer(_timerID);
            DisplayObject.SetActive(false);
            Singleton<UIManager>.Instance.ShowUI(GamePanelResName.Login);
            Singleton<UIManager>.Instance.CloseUI(GamePanelResName.BattleUI);
            Singleton<GameStageMachine>.Instance.ChangeStage(GameStageMachine.StageType.Login);
        }
    }
