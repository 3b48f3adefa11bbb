/*
 * Shows the header of a profile, with name, remark, avatar and follow and fan counts, and the
 * action bar for other players. Show sends a data request tagged with a serial number, and the
 * view is made visible only when a reply with the current serial arrives.
 */
using System;
using usercmd;

/// <summary>
/// 个人信息
/// </summary>
public class PersionalInfoView : UIBaseView
{
    private UILabel _nameLabel;
    private UITexture _userIcon;
    private UILabel _attentLabel;
    private UILabel _fansLabel;

    private OtherPersionalView _otherView;

    private UIPlayTween _playTween;

    private int _reqSerial;

    protected override void InitView()
    {
        base.InitView();
        _otherView = new OtherPersionalView();
        _otherView.SetDisplayObject(_opLogicBase.GetGameObject("GameObj_Others"));
        _nameLabel = _opLogicBase.GetComponent<UILabel>("Label_Name");
        _userIcon = _opLogicBase.GetComponent<UITexture>("Texture_Head");
        _fansLabel = _opLogicBase.GetComponent<UILabel>("Label_FamsNum");
        _attentLabel = _opLogicBase.GetComponent<UILabel>("Label_FollowNum");
        _playTween = DisplayObject.GetComponent<UIPlayTween>();
    }

    //请求数据
    public override void Show(object arg = null)
    {
        ulong uid = ulong.Parse(arg.ToString());
        // Each request captures the serial; Show for user A then user B makes serials 1 and 2, so
        // A's late reply sees 1 ≠ 2 and is dropped.
        int serial = ++_reqSerial;
        Singleton<PersionalDataModel>.Instance.ReqPersionalData(uid, value =>
        {
            if (serial == _reqSerial)
            {
                OnPersionalDataBack(value);
            }
        });
    }

    public override void Hide(object arg = null)
    {
        // Bumping the serial also drops any reply that arrives after hiding, so it cannot show the
        // view again.
        _reqSerial++;
        base.Hide(arg);
    }


    private void OnPersionalDataBack(RetDetailInfo value)
    {
        base.Show();
        if (_playTween != null)
        {
            _playTween.resetOnPlay = true;
            _playTween.includeChildren = true;
            _playTween.Play(true );
        }
        if (!String.IsNullOrEmpty(value.Remark))
        {
            _nameLabel.text = value.Account + "(" + value.Remark + ")";
        }
        else
        {

            _nameLabel.text = value.Account;
        }
        _userIcon.mainTexture = Singleton<GameResMgr>.Instance.GetUserIcon(value.Icon, UserIconType.Big);
        _attentLabel.text = value.FollowNum.ToString() + "关注";
        _fansLabel.text = value.FansNum.ToString()+"粉丝";
        //自己查看自己时不显示
        if (value.Id == LocalDataManager.ID)
        {
            // The action bar is hidden when the profile is the local player's own.
            _otherView.Hide();
        }
        else
        {
            _otherView.Show(value);
        }


    }
}
