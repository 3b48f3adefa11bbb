/*
 * Shows three popups built from Resources prefabs: a network-error notice whose button quits the
 * app, an app-download prompt whose button opens a web page, and a resource-update prompt. The
 * update prompt shows the download size and either quits or runs a download action supplied by the
 * caller. Each popup builds its UI in its constructor and passes the instance to AddDisplayObj,
 * which parents it under the Camera child of the "UI Root" object. The lazily created manager
 * keeps one reference per popup kind, so a Show call does nothing while that popup exists. Only
 * the resource prompt is released here, through RemoveDownResTips.
 */
using UnityEngine;
using System;

public class DownLoadMgr
{
    static DownLoadMgr _instance;
    /// <summary>
    /// Created on first access and never replaced, so every popup call shares the same instance.
    /// </summary>
    public static DownLoadMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new DownLoadMgr();
            }
            return _instance;
        }
    }

    DownLoadResTips _downLoadResTips;
    /// <summary>
    /// sizeTips is the ready-made size text, for example "12.5MB". The action runs at most once,
    /// when the player accepts.
    /// </summary>
    public void ShowDownResTips(string sizeTips, Action downLoadAction)
    {
        if (_downLoadResTips == null)
        {
            _downLoadResTips = new DownLoadResTips(sizeTips, downLoadAction);
        }
    }

    /// <summary>
    /// Destroys the prompt's UI and clears the reference so a later ShowDownResTips can build a new
    /// prompt.
    /// </summary>
    public void RemoveDownResTips()
    {
        if (_downLoadResTips != null)
        {
            _downLoadResTips.Dispose();
            _downLoadResTips = null;
        }
    }

    NetErrorTips _errView;
    /// <summary>
    /// _errView is set only here and never cleared, so the error popup is built at most once per
    /// run.
    /// </summary>
    public void ShowNetError()
    {
        if (_errView == null)
        {
            _errView = new NetErrorTips();
        }
    }

    DownLoadApkTips _downApkTips;
    public void ShowApkDownLoad()
    {
        if (_downApkTips == null)
        {
            _downApkTips = new DownLoadApkTips();
        }
    }

    Transform _uiParent;
    /// <summary>
    /// Looked up on first use and then cached. The scene must contain an object named "UI Root"
    /// with a child named "Camera".
    /// </summary>
    private Transform UIParent
    {
        get
        {
            if (_uiParent == null)
            {

                GameObject uiGo = GameObject.Find("UI Root");
                _uiParent = uiGo.transform.FindChild("Camera").transform;
            }
            return _uiParent;
        }
    }

    public void AddDisplayObj(GameObject displayOjbect)
    {
        // Objects that already have a parent are left untouched. A freshly instantiated prefab has
        // no parent, so it goes under the UI camera with zero local offset and unit scale.
        if (displayOjbect.transform.parent != null)
        {
            return;
        }
        displayOjbect.transform.parent = UIParent;
        displayOjbect.transform.localPosition = Vector3.zero;
        displayOjbect.transform.localScale = Vector3.one;
    }

    public void RemoveDisplayObj(GameObject displayObject)
    {
        // DestroyImmediate removes the object in the same frame rather than at the end of it.
        UnityEngine.Object.DestroyImmediate(displayObject);
    }
}

/// <summary>
/// 联网错误的提示
/// </summary>
class NetErrorTips : IDisposable
{
    GameObject _displayObj;

    UILabel _titleLabel;
    UILabel _contentLabel;
    GameObject _okBtn;

    public NetErrorTips()
    {
        // Reuses the app-download panel prefab and overwrites its title and content labels. If the
        // prefab fails to load, the constructor returns and no popup appears, but the manager
        // still keeps this object.
        GameObject unionInfoObj = Resources.Load<GameObject>("UI/Pop_DownLoadApkPanel");
        if (unionInfoObj == null)
        {
            return;
        }
        _displayObj = UnityEngine.Object.Instantiate(unionInfoObj) as GameObject;
        _titleLabel = _displayObj.transform.Find("Label_Title").GetComponent<UILabel>();
        _contentLabel = _displayObj.transform.Find("Label_Content").GetComponent<UILabel>();
        _okBtn = _displayObj.transform.Find("Button_SingleConfirm").gameObject;

        _titleLabel.text = "提示";
        _contentLabel.text = "当前网络不可用，请检查是否连接了可用的Wifi或者移动网络";
        // The single confirm button closes the application.
        UIEventListener.Get(_okBtn).onClick = OnQuitApp;
        DownLoadMgr.Instance.AddDisplayObj(_displayObj);
    }

    private void OnQuitApp(GameObject go)
    {
        Application.Quit();
    }


    public void Dispose()
    {

    }
}



class DownLoadApkTips : IDisposable
{
    GameObject _displayObj;
    GameObject _okBtn;

    public DownLoadApkTips()
    {
        GameObject unionInfoObj = Resources.Load<GameObject>("UI/Pop_DownLoadApkPanel");
        if (unionInfoObj == null)
        {
            return;
        }
        _displayObj = UnityEngine.Object.Instantiate(unionInfoObj) as GameObject;
        _okBtn = _displayObj.transform.Find("Button_SingleConfirm").gameObject;
        UIEventListener.Get(_okBtn).onClick = OnDownLoadApk;
        DownLoadMgr.Instance.AddDisplayObj(_displayObj);
    }

    private void OnDownLoadApk(GameObject go)
    {
        // Disabling both the button script and its collider blocks further clicks, so the page
        // opens once per popup.
        _okBtn.GetComponent<UIButton>().enabled = false;
        _okBtn.GetComponent<BoxCollider>().enabled = false;

		Application.OpenURL("http://www.gamestudio.example");
    }



    public void Dispose()
    {
        DownLoadMgr.Instance.RemoveDisplayObj(_displayObj);
    }
}

class DownLoadResTips : IDisposable
{
    GameObject _displayObj;

    UILabel _contentLabel;
    GameObject _noUpdateBtn;
    GameObject _updateBtn;

    Action _downLoadAction;
    /// <summary>
    /// The action and UI are set up only if the prefab loads. sizeTips is embedded directly in the
    /// traffic-warning sentence.
    /// </summary>
    public DownLoadResTips(string sizeTips, Action action)
    {
        GameObject downloadRes = Resources.Load<GameObject>("UI/Pop_UpdatePanel");
        if (downloadRes == null)
        {
            return;
        }
        _downLoadAction = action;
        _displayObj = UnityEngine.Object.Instantiate(downloadRes) as GameObject;
        Transform _goItemTransform = _displayObj.transform;
        _contentLabel = _goItemTransform.Find("GameObj_PageOne/Label_Tel").GetComponent<UILabel>();
        _noUpdateBtn = _goItemTransform.Find("GameObj_Common/Button_Later").gameObject;
        _updateBtn = _goItemTransform.Find("GameObj_Common/Button_Now").gameObject;

        _contentLabel.text = "发现新版本，检测到您处于2G/3G/4G网络环境下，本次更新将消耗" + sizeTips + "流量。";
        UIEventListener.Get(_noUpdateBtn).onClick = OnNoDownLoad;
        UIEventListener.Get(_updateBtn).onClick = OnDownLoad;
        DownLoadMgr.Instance.AddDisplayObj(_displayObj);
    }

    /// <summary>
    /// Declining the update quits the application.
    /// </summary>
    private void OnNoDownLoad(GameObject go)
    {
        Application.Quit();
    }

    private void OnDownLoad(GameObject go)
    {
        // The action is cleared after it runs, so a second tap on the update button does nothing.
        if (_downLoadAction != null)
        {
            _downLoadAction();
            _downLoadAction = null;
        }
    }

    /// <summary>
    /// Destroys the popup UI and drops the action so it can no longer run.
    /// </summary>
    public void Dispose()
    {
        DownLoadMgr.Instance.RemoveDisplayObj(_displayObj);
        _downLoadAction = null;
    }
}
