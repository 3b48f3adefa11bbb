    /*
     * Front end for confirm dialogs: each method lazily creates one dialog view of its kind,
     * reuses it for every later call, and shows it with a fresh ConfirmDataModel. Because a view
     * is shared, showing again while it is open replaces the content and the pending callback.
     */
    using System;
    using UnityEngine;

    /// <summary>
    /// 弹框提示.
    /// </summary>
    public class UIAlertMgr : Singleton<UIAlertMgr>
    {
        UITitleView _uiTitleView;
        UINoTitleView _uiNoTitleView;

        #region MsgTips

        public void ShowNoTitleConfirm(string content, ConfirmType type, bool blMaskEnable, Action<bool> callBack = null, string sureBtnLabel = "确定", string cancelBtnLabel = "取消")
        {
            if (_uiNoTitleView == null)
            {
                _uiNoTitleView = new UINoTitleView();
            }
            // The no-title variant gets an empty title and always closes after a button click.
            ConfirmDataModel confirmData = new ConfirmDataModel(string.Empty, content, type, blMaskEnable, callBack, sureBtnLabel, cancelBtnLabel, true);
            _uiNoTitleView.Show(confirmData);
        }

        public void ShowTitleConfirm(string title, string content, ConfirmType type, bool blMaskEnable, Action<bool> callBack = null, string sureBtnLabel = "确定", string cancelBtnLabel = "取消")
        {
            if (_uiTitleView == null)
            {
                _uiTitleView = new UITitleView();
            }
            ConfirmDataModel confirmData = new ConfirmDataModel(title, content, type, blMaskEnable, callBack, sureBtnLabel, cancelBtnLabel, true);
            _uiTitleView.Show(confirmData);
        }

        public void ShowDownLoadConfirm(bool isForce, string title, string content, ConfirmType type, bool blMaskEnable, Action<bool> callBack = null, string sureBtnLabel = "确定", string cancelBtnLabel = "取消")
        {
            if (_uiTitleView == null)
            {
                _uiTitleView = new UITitleView();
            }
            // isForce is inverted into the close flag: a forced prompt stays open after either
            // button, a normal one closes. It shares the titled view with ShowTitleConfirm.
            ConfirmDataModel confirmData = new ConfirmDataModel(title, content, type, blMaskEnable, callBack, sureBtnLabel, cancelBtnLabel, !isForce);
            _uiTitleView.Show(confirmData);
        }
        #endregion


    }
