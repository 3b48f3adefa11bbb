    /*
     * Implements the modal confirm dialog in two prefab variants, with and without a title,
     * sharing UIConfirmBaseView. The constructor loads the prefab and binds it, which runs
     * InitView to find the buttons and content label and hook the clicks. Show then takes a
     * ConfirmDataModel, fills the texts, picks the one- or two-button layout and adds the dialog
     * through UIManager. A confirm or cancel click runs the model's callback at most once and
     * closes the dialog unless the model's close flag is false.
     */
    using System;
    using UnityEngine;

    /// <summary>
    /// 带标题提示界面
    /// </summary>
    class UITitleView : UIConfirmBaseView
    {
        public UITitleView()
            : base(GameConfirmResName.INCLUDE_TITLE_ALERT)
        {
        }

        protected override void InitData()
        {
            // The title is set from the model before the shared texts; _titleLabel was found in
            // InitView, which runs while the constructor binds the prefab.
            _titleLabel.text = _dataModel.m_strTitle;
            base.InitData();
        }

        protected override void InitView()
        {
            base.InitView();
            _titleLabel = _opLogicBase.GetComponent<UILabel>("Label_Title");
        }
    }

    /// <summary>
    /// 无标题提示.
    /// </summary>
    class UINoTitleView : UIConfirmBaseView
    {
        public UINoTitleView()
            : base(GameConfirmResName.NOTITLE_ALERT)
        {
        }
    }

    class UIConfirmBaseView : UIBaseView
    {
        protected Action<bool> _actionCallBack;
        protected GameObject _closeObj;
        protected GameObject _singleSureOkObj;
        protected GameObject _doubleSureOkObj;
        protected GameObject _doubleCancelObj;
        protected GameObject _doubleObj;
        protected UILabel _titleLabel;
        protected UILabel _contentLabel;
        protected ConfirmDataModel _dataModel;

        public UIConfirmBaseView(string resName)
            : base()
        {
            // The prefab is loaded by name and bound at once, so the most derived InitView runs
            // inside this constructor.
            GameObject obj = Singleton<GameResMgr>.Instance.GetUIPrefabByName(resName, false);
            SetDisplayObject(obj);
        }

        protected override void InitView()
        {
            base.InitView();
            // Without a loaded prefab no fields are set and no clicks are bound.
            if (_opLogicBase == null || _opLogicBase.m_gameObj == null)
            {
                return;
            }
            _closeObj = _opLogicBase.GetGameObject("Sprite_FuzzyBG");
            _singleSureOkObj = _opLogicBase.GetGameObject("Button_SingleConfirm");
            _contentLabel = _opLogicBase.GetComponent<UILabel>("Label_Content");
            _doubleObj = _opLogicBase.GetGameObject("Button");
            _doubleSureOkObj = _opLogicBase.GetGameObject("Button_DoubleConfirm");
            _doubleCancelObj = _opLogicBase.GetGameObject("Button_DoubleCancel");

            UIEventListener.Get(_closeObj).onClick = OnCancel;
            UIEventListener.Get(_singleSureOkObj).onClick = OnSure;
            UIEventListener.Get(_doubleSureOkObj).onClick = OnSure;
            UIEventListener.Get(_doubleCancelObj).onClick = OnCancel;
        }

        protected virtual void OnCancel(GameObject go)
        {
            // A click on the backdrop sprite counts as cancel only when the model enables the
            // mask; the cancel button always counts.
            if (go == _closeObj && !_dataModel.m_blMaskEnable)
            {
                return;
            }
            OnCallBack(false);
        }

        protected virtual void OnSure(GameObject go)
        {
            OnCallBack(true);
        }

        /// <summary>
        /// 数据回调
        /// </summary>
        /// <param name="value"></param>
        protected virtual void OnCallBack(bool value)
        {
            // The callback is cleared after it runs, so a second click on a dialog left open
            // reports nothing more.
            if (_dataModel.m_actionCall != null)
            {
                _dataModel.m_actionCall(value);
            }
            _dataModel.m_actionCall = null;
            // With m_blNeedClose false the dialog stays up after the callback, as for a forced
            // download prompt from UIAlertMgr.
            if (!_dataModel.m_blNeedClose)
            {
                return;
            }
            Hide(null);
        }

        public override void Show(object arg = null)
        {
            // Show skips base.Show, so AddEvent and Refresh are not run here; the dialog is
            // attached through UIManager.AddChild instead.
            if (DisplayObject == null)
            {
                return;
            }
            // arg must be a ConfirmDataModel; any other type leaves _dataModel null, and InitData
            // reads it without a check.
            _dataModel = arg as ConfirmDataModel;
            InitData();
            Singleton<UIManager>.Instance.AddChild(DisplayObject);
        }

        protected virtual void InitData()
        {
            _contentLabel.text = _dataModel.m_strContent;
            _singleSureOkObj.GetComponentInChildren<UILabel>(true).text = _dataModel.m_strSureLabel;
            _doubleSureOkObj.GetComponentInChildren<UILabel>(true).text = _dataModel.m_strSureLabel;
            _doubleCancelObj.GetComponentInChildren<UILabel>(true).text = _dataModel.m_strCancelLabel;
            // DoubleBtn shows the two-button group and hides the single confirm; every other type
            // does the reverse. Both confirm buttons get the same sure label.
            _doubleObj.SetActive(_dataModel.m_type == ConfirmType.DoubleBtn);
            _singleSureOkObj.SetActive(_dataModel.m_type != ConfirmType.DoubleBtn);
        }

        public override void Hide(object arg = null)
        {
            if (DisplayObject == null)
            {
                return;
            }
            // Hide also skips the base, so no RemoveEvent runs; the object is passed to
            // UIManager.RemoveChild with true.
            Singleton<UIManager>.Instance.RemoveChild(DisplayObject, true);
        }
    }

    class ConfirmDataModel
    {
        /// <summary>
        /// maskEnable lets backdrop clicks cancel; callBackClose decides whether the dialog closes
        /// after a button click.
        /// </summary>
        public ConfirmDataModel(string title, string content, ConfirmType type, bool maskEnable = true, Action<bool> callBack = null, string sureBtnLabel = "确定", string cancelBtnLabel = "取消", bool callBackClose = true)
        {
            m_strTitle = title;
            m_strContent = content;
            m_type = type;
            m_actionCall = callBack;
            m_strSureLabel = sureBtnLabel;
            m_strCancelLabel = cancelBtnLabel;
            m_blNeedClose = callBackClose;
            m_blMaskEnable = maskEnable;
        }

        public string m_strTitle
        {
            get;
            private set;
        }

        public string m_strContent
        {
            get;
            private set;
        }

        public ConfirmType m_type
        {
            get;
            private set;
        }

        /// <summary>
        /// The only member with a public setter, so the view can clear the callback after its
        /// single use.
        /// </summary>
        public Action<bool> m_actionCall
        {
            get;
            set;
        }

        public string m_strSureLabel
        {
            get;
            private set;
        }

        public string m_strCancelLabel
        {
            get;
            private set;
        }

        public bool m_blMaskEnable
        {
            get;
            private set;
        }

        public bool m_blNeedClose
        {
            get;
            private set;
        }


    }
