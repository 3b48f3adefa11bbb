/*
 * One row of the team list. Show takes a usercmd.RetTeamInviteList.MemberData and fills in the
 * account, nickname and career icon. For the local player's own row it swaps the read-only
 * nickname label for an editable input with a random-name button. Pressing enter or picking a
 * random name sends the new name through TeamDataModel.ReqChangeName, but only after
 * StrUtil.CheckInputPlayerName accepts it.
 */
using UnityEngine;

class TeamMemberItem : UIBaseView
{
    private UILabel _accountLabel;
    private UIInput _nickInputLabel;
    private UITexture _icon;
    private GameObject _randomNickObj;
    private usercmd.RetTeamInviteList.MemberData _memberData;
    private UILabel _otherMemberNickLabel;
    private GameObject _inputNickNameObj;

    /// <summary>
    /// Time.time of the last accepted random-name click; it starts at 0, so a click in the first
    /// second of play is ignored.
    /// </summary>
    private float time;
    protected override void InitView()
    {
        base.InitView();
        _accountLabel = _opLogicBase.GetComponent<UILabel>("Label_name");
        _nickInputLabel = _opLogicBase.GetComponent<UIInput>("Label_Nickname");
        _icon = _opLogicBase.GetComponent<UITexture>("Texture_Head");
        _randomNickObj = _opLogicBase.GetGameObject("Button_Random");
        _otherMemberNickLabel = _opLogicBase.GetComponent<UILabel>("Label_OtherNickname");
        _inputNickNameObj = _opLogicBase.GetGameObject("Nickname");
        UIEventListener.Get(_randomNickObj).onClick = OnChangeNickName;
        // Clearing first leaves OnSubmit as the only submit handler on this input.
        _nickInputLabel.onSubmit.Clear();
        _nickInputLabel.onSubmit.Add(new EventDelegate(OnSubmit));
    }

    /// <summary>
    /// 输入框回车
    /// </summary>
    public void OnSubmit()
    {
        string name = _nickInputLabel.value;
        if (StrUtil.CheckInputPlayerName(name))
        {
            Singleton<TeamDataModel>.Instance.ReqChangeName(name);
        }
    }

    /// <summary>
    /// 随机一个昵称：自己点击随机后便是随机后的昵称
    /// </summary>
    /// <param name="go"></param>
    void OnChangeNickName(GameObject go)
    {
        // Accepts at most one random name per second: after an accepted click at 5.0 s, a click at
        // 5.6 s is ignored and one at 6.2 s goes through.
        if (Time.time - time > 1f)
        {
            _nickInputLabel.value = StrUtil.GetName();
            OnSubmit();
            time = Time.time;
        }
    }
    public override void Show(object arg = null)
    {
        _memberData = (arg as usercmd.RetTeamInviteList.MemberData);
        _accountLabel.text = _memberData.Account;
        _nickInputLabel.value = _memberData.Name;
        _otherMemberNickLabel.text = _memberData.Name;
        _icon.mainTexture = Singleton<GameResMgr>.Instance.GetTextureByName(_memberData.Carrer.ToString());
        // Only the row whose Id matches LocalDataManager.ID can edit its nickname.
        if (_memberData.Id == LocalDataManager.ID)
        {
            _randomNickObj.SetActive(true);
            _otherMemberNickLabel.gameObject.SetActive(false);
            _inputNickNameObj.SetActive(true);
        }
        else
        {
            _randomNickObj.SetActive(false);
            _otherMemberNickLabel.gameObject.SetActive(true);
            _inputNickNameObj.SetActive(false);
        }

        base.Show(arg);
		//显示整个画布上的对象
        DisplayObject.SetActive(true);
    }

    public override void Hide(object arg = null)
    {
		//隐藏整个画布上的对象
        DisplayObject.SetActive(false);
        base.Hide(arg);
    }
}
