/*
 * Shows a popup telling the player how many new fans they gained. The popup is built once from a
 * prefab and then added to or removed from the screen through UIManager. ShowAddFollow asks
 * RelationDataModel for the relation status and only shows the popup from the reply callback. The
 * two buttons either close the popup or open the relation screen first and then close it.
 */
using UnityEngine;

/// <summary>
/// 每天添加粉丝的时候提示下
/// </summary>
public class AddFollowTipsMgr : Singleton<AddFollowTipsMgr>
{
    private UILabel _titleLabel;
    private GameObject _closeObj;
    private GameObject _viewObj;
    private GameObject _displayObj;

    private void Init()
    {
        // The prefab is loaded and its listeners wired only once; later calls reuse the same
        // object.
        if (_displayObj != null)
            return;
        _displayObj = GameResMgr.Instance.GetUIPrefabByName("Pop_AddFollowTips", false);

        Transform trans = _displayObj.transform;
        _titleLabel = trans.Find("Button_FansNum/Label_FansNum").GetComponent<UILabel>();
        _closeObj = trans.Find("Button_FansNumClose").gameObject;
        _viewObj = trans.Find("Button_FansNum").gameObject;

        UIEventListener.Get(_closeObj).onClick = OnClose;
        UIEventListener.Get(_viewObj).onClick = OnOpenRelation;
    }

    private void OnClose(GameObject go)
    {
        UIManager.Instance.RemoveChild(_displayObj);
    }

    private void OnOpenRelation(GameObject go)
    {
        Singleton<RelationDataModel>.Instance.ShowRelation();
        OnClose(null);
    }

    /// <summary>
    /// 展示下新添加多少关注数
    /// </summary>
    public void ShowAddFollow()
    {
        Init();

        System.Action callBack = () =>
        {
            var addNum = Singleton<RelationDataModel>.Instance.m_relationStatuData.FansAddNum;
            // No popup appears when nothing was added; e.g. a FansAddNum of 3 gives the title
            // "你有3个新粉丝".
            if (addNum == 0)
                return;
            _titleLabel.text = "你有" + addNum + "个新粉丝";
            UIManager.Instance.AddChild(_displayObj);
        };
        Singleton<RelationDataModel>.Instance.ReqRelationStatu(callBack, false);
    }

    public void RemoveAddTips()
    {
        // There is nothing to remove if Init never ran.
        if (_displayObj == null)
            return;
        OnClose(null);
    }
}
