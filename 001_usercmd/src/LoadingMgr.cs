/*
 * Builds and drives a single loading screen. The constructor creates the view and sorts tips from
 * the GameTips XML into pools by type code. ShowLoading fills the active pool for a map type and
 * attaches the view, and the view pulls random tips back through GetGameTips. CloseLoading either
 * removes the view at once or hands off to the view's finishing mode, which later calls
 * CloseLoading again with the default force flag. Show, pick and close all share the active pool
 * and the recent-ID list.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class LoadingMgr : Singleton<LoadingMgr>
{
    /// <summary>
    /// One row of the tips XML: an id, the display text, and a type code that decides which pool
    /// the row goes into.
    /// </summary>
    class GameTipsData
    {
        public int m_tipsId { get; private set; }
        public string m_strDescription { get; private set; }
        public int m_type { get; private set; }   //// 0 500 以内 1 1v1游戏 2 5v 游戏

        public void ParseXml(XmlElement ele)
        {
            // A null element leaves the defaults: id 0, null text and type 0.
            if (ele == null) return;

            // int.Parse throws when id or type is missing or not a number, and that aborts the
            // constructor's loop.
            m_tipsId = int.Parse(ele.GetAttribute("id"));
            m_strDescription = ele.GetAttribute("description");
            m_type = int.Parse(ele.GetAttribute("type"));
        }
    }


    private LoadingView _loadingView;

    /// <summary>
    /// Tips grouped by type code; each list keeps the XML order.
    /// </summary>
    Dictionary<int, List<GameTipsData>> _dictGameTips;
    /// <summary>
    /// Refilled by ShowLoading and emptied by a forced close; GetGameTips picks from it.
    /// </summary>
    List<GameTipsData> _lstGameTipsInLoading;/////当前展示的所有数据
    /// <summary>
    /// Ids of the most recent tips, at most four, so a tip is not repeated soon after it was shown.
    /// </summary>
    List<int> _lstShowedID;

    public LoadingMgr()
    {
        GameObject go = Singleton<GameResMgr>.Instance.GetOwnerUIResourceObject("Pop_StartLoading");
        // Adding the component and activating the object runs the view's Awake, which looks up the
        // slider and labels.
        _loadingView = go.AddComponent<LoadingView>();
        go.SetActive(true);

        _lstShowedID = new List<int>();
        //// 加载 提示
        _dictGameTips = new Dictionary<int, List<GameTipsData>>();
        _lstGameTipsInLoading = new List<GameTipsData>();
        XmlDocument xmlDoc = Singleton<GameResMgr>.Instance.GetXmlByName("GameTips", false);
        // Without the XML every pool stays empty, so loading screens show no tip text.
        if (xmlDoc == null)
        {
            return;
        }

        XmlNode root = xmlDoc.SelectSingleNode("root");
        XmlNodeList childList = root.ChildNodes;
        foreach (XmlNode node in childList)
        {
            if (node is XmlComment)
                continue;

            GameTipsData info = new GameTipsData();

            // A child node that is not an element or a comment casts to null and becomes a type-0
            // tip with id 0 and null text.
            info.ParseXml(node as XmlElement);
            List<GameTipsData> lst;
            if (_dictGameTips.ContainsKey(info.m_type))
            {
                lst = _dictGameTips[info.m_type];
            }
            else
            {
                lst = new List<GameTipsData>();
                _dictGameTips.Add(info.m_type, lst);
            }
            lst.Add(info);
        }
    }

    public void ShowLoading(uint type)
    {
        if (_loadingView == null)
        {
            return;
        }

        if (_lstGameTipsInLoading != null)
        {
            _lstGameTipsInLoading.Clear();
        }

        // Type 0 tips appear for every map type; types 1 and 2 are added only for personal and
        // team battles.
        if (_dictGameTips.ContainsKey(0))
        {
            _lstGameTipsInLoading.AddRange(_dictGameTips[0]);
        }


        if (type == MapType.Persional_Battle)
        {
            if (_dictGameTips.ContainsKey(1))
            {
                _lstGameTipsInLoading.AddRange(_dictGameTips[1]);
            }
        }
        else if (type == MapType.Team_Battle)
        {
            if (_dictGameTips.ContainsKey(2))
            {
                _lstGameTipsInLoading.AddRange(_dictGameTips[2]);
            }
        }

        // Reset must run before ShowGameTips, since it clears the tip label and restarts the tip
        // timer.
        _loadingView.Reset();
        _loadingView.ShowGameTips();
        Singleton<UIManager>.Instance.AddChild(_loadingView.gameObject);
        // Set after AddChild so the view sits at its new parent's origin at unit scale.
        _loadingView.transform.localPosition = Vector3.zero;
        _loadingView.transform.localScale = Vector3.one;
    }

    public void CloseLoading(bool isForceClose = true)
    {
        if (_loadingView == null)
        {
            return;
        }
        // A forced close detaches and resets the view and forgets the shown tips. Otherwise the
        // view speeds up its bar and closes itself later through DelayCloseLoading.
        if(isForceClose)
        {
            Singleton<UIManager>.Instance.RemoveChild(_loadingView.gameObject, true);
            _loadingView.Close();
            _lstShowedID.Clear();
            _lstGameTipsInLoading.Clear();
        }
        else
        {
            _loadingView.AddSpeedShowProgress();
        }
    }

    public void ShowLoadingContent(string content)
    {
        if (_loadingView == null)
        {
            return;
        }

        // Reattaches the view if a forced close removed it, so state text can be shown without
        // calling ShowLoading first.
        if(_loadingView.transform.parent == null)
        {
            Singleton<UIManager>.Instance.AddChild(_loadingView.gameObject);
        }

        if (!_loadingView.gameObject.activeInHierarchy)
        {
            _loadingView.gameObject.SetActive(true);
        }

        // Besides setting the text, this advances the view's progress target.
        _loadingView.ShowLoadingState(content);
    }

    public string GetGameTips()
    {
        if (_lstGameTipsInLoading == null || _lstGameTipsInLoading.Count == 0)
        {
            return string.Empty;
        }
        // Random.Range with int arguments excludes the upper bound, so every index in the pool can
        // come out.
        int nIndex = UnityEngine.Random.Range(0, _lstGameTipsInLoading.Count);
        GameTipsData tipdata = _lstGameTipsInLoading[nIndex];
        tempIndex = 0;
        // Draws again while the pick was shown recently; after 50 redraws it returns the current
        // pick without recording it.
        while (_lstShowedID.IndexOf(tipdata.m_tipsId) != -1)
        {
            nIndex = UnityEngine.Random.Range(0, _lstGameTipsInLoading.Count);
            tipdata = _lstGameTipsInLoading[nIndex];
            tempIndex++;
            if (tempIndex >= 50)
            {
                return _lstGameTipsInLoading[nIndex].m_strDescription;
            }
        }
        // Drops the oldest id before adding, so the list holds at most four: at four entries one
        // is removed and one is added.
        if(_lstShowedID.Count > 3)
        {
            _lstShowedID.RemoveAt(0);
        }
        _lstShowedID.Add(tipdata.m_tipsId);
        return tipdata.m_strDescription;
    }
    /// <summary>
    /// Redraw counter for GetGameTips, reset at the start of each call.
    /// </summary>
    int tempIndex = 0;
}
