/*
 * One row of the results list. setObj binds the widgets and hides both follow controls, and
 * SetData fills the row from an EndPlayer and lays out its location. CheckFollowStatu runs after
 * the follow query returns and shows either the follow button or the followed label for other
 * human players. Clicking follow sends an HTTP request and swaps the controls on success. Destroy
 * detaches and destroys the row's object.
 */
using UnityEngine;
using usercmd;

public class PlayerRankItem : UI_RankItem
{
    private CountryAndCityItem _countryItem;
    private EndPlayer _playerData;

    /// <summary>关注按钮 </summary>
    private GameObject _followObj;
    private UILabel _followedLabel;
    private bool _blIsSelf;

    public PlayerRankItem() : base() { }

    public override void setObj(GameObject obj)
    {
        base.setObj(obj);
        _followObj = _OPLogicBase.GetGameObject("Button_guanzhu");
        _followedLabel = _OPLogicBase.GetComponent<UILabel>("Label_Followed");
        _OPLogicBase.m_gameObj.SetActive(true);
        // Both controls stay hidden for the local player and for uids at or above long.MaxValue.
        _followObj.SetActive(false); _followedLabel.gameObject.SetActive(false);
        UIEventListener.Get(_followObj).onClick = OnDoFollow;
    }

    private void OnDoFollow(GameObject go)
    {
        System.Action<RetErrorMsg> callback = (RetErrorMsg err) =>
        {
            // Only a non-null reply with RetCode 0 changes the controls; any other reply shows
            // nothing.
            if (err != null && err.RetCode == 0)
            {
                Singleton<PopMessageItemMgr>.Instance.ShowMsg("关注成功", PopType.Common);
                bool blStatus = true;
                _followedLabel.gameObject.SetActive(blStatus);
                _followObj.SetActive(!blStatus);
            }
        };
        NetworkUpdater.instance.HttpAddFollow(callback, _playerData.Uid);
    }

    public void SetData(EndPlayer data)
    {
        _blIsSelf = data.Uid == LocalDataManager.ID;
        _playerData = data;
        Label_Name.text = data.Name;
        Label_Ranking.text = data.Rank.ToString();

        // Offline players show -- for kills and deaths, except on team battle maps, where their
        // numbers stay. Assists appear only on team maps.
        if (data.IsOffline && Singleton<MapConfigMgr>.Instance.GetCurrentMapType() != MapType.Team_Battle)
        {
            Label_Kill.text = "--";
            Label_Died.text = "--";
        }
        else
        {
            Label_Kill.text = data.KillNum.ToString();
            Label_Died.text = data.DeadNum.ToString();
        }
        if (Singleton<MapConfigMgr>.Instance.GetCurrentMapType() != MapType.Team_Battle)
        {
            Label_Help.text = "--";
        }
        else
        {
            Label_Help.text = data.HelpNum.ToString();
        }
        if (data.IsOffline)
        {
            Label_Name.text += "（离线）";
        }
        Sprite_OtherBG.spriteName = _blIsSelf ? "frame_02" : "list_01";
        if (data.Money > 0)
        {
            Label_Token.text = data.Money.ToString();
        }
        else
        {
            Label_Token.text = "--";
        }
        _countryItem = new CountryAndCityItem();
        _countryItem.Set(Sprite_Position, Label_Position);
        // The upper bits hold the country id and the low 16 bits hold the city id. For example,
        // 196625 is 3 × 65536 + 17, which gives country 3 and city 17.
        _countryItem.Rend(data.Location >> 16, data.Location & 0x0000FFFF);

        if (_playerData.Uid >= (ulong)long.MaxValue)      // AI玩家不用显示的关注
        {
            _followObj.SetActive(false); _followedLabel.gameObject.SetActive(false);
            return;
        }
    }

    public void CheckFollowStatu()
    {
        if (_playerData.Uid >= (ulong)long.MaxValue)      // AI玩家不用显示的关注
        {
            _followObj.SetActive(false); _followedLabel.gameObject.SetActive(false);
            return;
        }
        // The local player's row keeps both controls hidden, as set in setObj.
        if (_blIsSelf) return;
        bool blStatus = Singleton<BattleDataModel>.Instance.CheckIsFollowed(_playerData.Uid);
        _followedLabel.gameObject.SetActive(blStatus);
        _followObj.SetActive(!blStatus);
    }

    /// <summary>释放</summary> 
    public override void Destroy()
    {
        base.Destroy();
        _countryItem = null;
        if (_OPLogicBase.m_gameObj != null)
        {
            // The object is detached from its parent before DestroyImmediate, and the reference is
            // cleared so a second Destroy skips this step.
            _OPLogicBase.m_gameObj.transform.parent = null;
            GameObject.DestroyImmediate(_OPLogicBase.m_gameObj);
            _OPLogicBase.m_gameObj = null;
        }
    }
}
