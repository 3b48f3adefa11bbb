/*
 * A list entry for one board message. InitView finds the child widgets and wires the click
 * handlers. SetInfo then fills them from a RecentMessage, lays them out and sets m_flHeight to 110
 * or 150 for the code that places entries. Reply and delete clicks are only raised as
 * PersionalEvent NOTE_REPLY and NOTE_DEL through EventDispatcher, while like clicks call
 * NetworkUpdater directly and change the stored message only on success. Every click handler reads
 * m_curMsgData, so SetInfo must run before any click.
 */
using QQMinigame;
using usercmd;
using Cmd;
using UnityEngine;

class NoteItem : UIBaseView
{
	/// <summary>
	/// 数据索引
	/// </summary>
	public int m_dataIndex{get;set;}
	/// <summary>
	/// 留言的高度
	/// </summary>
	public float m_flHeight{get;private set;}
	/// <summary>
	/// 当前留言数据
	/// </summary>
	public RecentMessage m_curMsgData{get;private set;}

	#region UI_Value
	UISprite _backGround;
	UILabel _mainTxtLabel;
	UILabel _replyTxtLabel;
	UILabel _timeLabel;
	UILabel _nameLabel;
	UITexture _icon;
	UILabel _likeCountLabel;
	GameObject _likeObj;
	GameObject _unLikeObj;
	GameObject _moreObj;
	GameObject _manFlagObj;
	GameObject _womanFlagObj;
	GameObject _replyObj;
	GameObject _moreView;
	GameObject _delObj;
	GameObject _moreDelBG;
	#endregion

	/// <summary>
	/// Initializes a new instance of the <see cref="NoteItem"/> class.
	/// </summary>
	public NoteItem()
	{
		// -1 marks an item that is not yet bound to a data index.
		m_dataIndex = -1;
	}

	protected override void InitView()
	{
		base.InitView ();
		_backGround = DisplayObject.GetComponent<UISprite>();
		_mainTxtLabel = _opLogicBase.GetComponent<UILabel> ("Label_MainTxt");
		_replyTxtLabel = _opLogicBase.GetComponent<UILabel> ("Label_ReplyScript");
		// NGUI encoding is off, so the account name and reply text are shown literally rather than
		// parsed for color or markup tags.
		_replyTxtLabel.supportEncoding = false;
		_timeLabel = _opLogicBase.GetComponent<UILabel>("Label_Time");
		_nameLabel = _opLogicBase.GetComponent<UILabel> ("Label_name");
		_icon = _opLogicBase.GetComponent<UITexture> ("Texture_Head");
		_likeCountLabel = _opLogicBase.GetComponent<UILabel> ("Label_NiceNum");
		_likeObj = _opLogicBase.GetGameObject ("Button_Nice");
		_replyObj = _opLogicBase.GetGameObject ("Sprite_Reply");
		_moreObj = _opLogicBase.GetGameObject ("Button_More");
		_manFlagObj = _opLogicBase.GetGameObject ("Texture_man");
		_womanFlagObj = _opLogicBase.GetGameObject ("Texture_woman");
		_moreView = _opLogicBase.GetGameObject ("GameObj_MessagesMore");
		_delObj = _opLogicBase.GetGameObject ("Button_Delete");
		_moreDelBG = _opLogicBase.GetGameObject ("GameObj_MoreBG");
		// The whole background sprite acts as the button that replies to this message.
		UIEventListener.Get (_backGround.gameObject).onClick = OnReplyMain;
		UIEventListener.Get (_replyObj).onClick = OnReplyOther;
		UIEventListener.Get (_likeObj).onClick = OnLike;
		UIEventListener.Get (_moreObj).onClick = OnMoreObjClick;
		UIEventListener.Get (_delObj).onClick = OnDelMsg;
		// Clicking _moreDelBG hides the more panel without deleting anything.
		UIEventListener.Get (_moreDelBG).onClick = OnCloseMoreView;
	}

	void OnMoreObjClick(GameObject go)
	{
		_moreView.SetActive (true);
	}

	void OnDelMsg(GameObject go)
	{
		// The delete event carries RMId as m_strMid, but PersionalNoteView.OnDelMsg builds its
		// request from m_msgData.MId.
		PersionalEvent e = new PersionalEvent (PersionalEvent.NOTE_DEL);
		e.m_strMid = m_curMsgData.RMId;
		e.m_msgData = m_curMsgData;
		EventDispatcher.Instance.DispatchEvent (e);
		// The panel closes as soon as the event is dispatched, before any server answer.
		OnCloseMoreView (null);
	}

	void OnCloseMoreView(GameObject go)
	{
		_moreView.SetActive (false);
	}

	void OnReplyMain(GameObject go)
	{
		PersionalEvent e = new PersionalEvent (PersionalEvent.NOTE_REPLY);
		e.m_msgData = m_curMsgData;
		// Setting m_strMid to the message's own MId makes PersionalNoteView.OnReply put "@" plus
		// Account into the input hint and send the text as a reply to this MId.
		e.m_strMid = m_curMsgData.MId;
		EventDispatcher.Instance.DispatchEvent (e);
	}

	void OnReplyOther(GameObject go)
	{
		PersionalEvent e = new PersionalEvent (PersionalEvent.NOTE_REPLY);
		e.m_msgData = m_curMsgData;
		// An empty m_strMid makes PersionalNoteView put "@" plus RAcc into the hint, yet send the
		// text through RetLeaveMessage as a new message.
		e.m_strMid = string.Empty;
		EventDispatcher.Instance.DispatchEvent (e);
	}

	void OnLike(GameObject go)
	{
		// CanStar picks the request: true adds a star and false removes one. The flag and count
		// change only when RetCode is 0, so a failed request leaves both as they were.
		if (m_curMsgData.CanStar) {
			NetworkUpdater.instance.RetAddMesStar (
				(RetErrorMsg err) => {
					if (err.RetCode != 0)
						return;
					m_curMsgData.CanStar = false;
					m_curMsgData.Stars += 1;
					// Counts over 1000 are shown in thousands with two decimals, e.g. 1234 becomes
					// 1.234 and then "1.23K"; exactly 1000 prints "1000".
					_likeCountLabel.text = m_curMsgData.Stars > 1000 ? string.Format("{0}K",(m_curMsgData.Stars/1000f).ToString("F2")) : m_curMsgData.Stars.ToString();
				},
				m_curMsgData.MId);
		} else {
			NetworkUpdater.instance.RetDelMsgStar(
				(RetErrorMsg err) => {
					if (err.RetCode != 0)
						return;
					m_curMsgData.CanStar = true;
					m_curMsgData.Stars -= 1;
					_likeCountLabel.text = m_curMsgData.Stars > 1000 ? string.Format("{0}K",(m_curMsgData.Stars/1000f).ToString("F2")) : m_curMsgData.Stars.ToString();
				},
				m_curMsgData.MId);
		}
	}

	#region Opearation

	public void SetInfo(RecentMessage msg,bool isTop)
	{
		m_curMsgData = msg;
		// isTop chooses both the frame sprite and the time format: QQMath.FormatUnix for top
		// entries, QQMath.GetOldTime for the others.
		_backGround.spriteName = isTop ? "frame_04" : "frame_05";
		_nameLabel.text = msg.Account;
		// The time label goes at the name label's x plus its width plus 10, at y -35, so it
		// follows the name that was just set.
		_timeLabel.transform.localPosition = new Vector3 (_nameLabel.transform.localPosition.x + _nameLabel.width + 10, -35, 0);
		_timeLabel.text = isTop ? QQMath.FormatUnix(m_curMsgData.Time.ToString()) : QQMath.GetOldTime(m_curMsgData.Time.ToString());
		_mainTxtLabel.text = m_curMsgData.Text;
		_likeCountLabel.text = m_curMsgData.Stars > 1000 ? string.Format("{0}K",(m_curMsgData.Stars/1000f).ToString("F2")) : m_curMsgData.Stars.ToString();
		_manFlagObj.SetActive (m_curMsgData.Sex == 0);
		_womanFlagObj.SetActive (m_curMsgData.Sex != 0);
		_icon.mainTexture = Singleton<GameResMgr>.Instance.GetUserIcon(m_curMsgData.Icon, UserIconType.Small, false);
		// A non-empty RAcc shows the reply row as "RAcc:RText", moves the main text down to y -126
		// and sets the height to 150. Otherwise the main text sits at -80 and the height is 110.
		if (!string.IsNullOrEmpty (m_curMsgData.RAcc)) {
			_replyObj.SetActive (true);
			_replyTxtLabel.text = m_curMsgData.RAcc + ":" + m_curMsgData.RText;
			_mainTxtLabel.transform.localPosition = new Vector3 (-458f, -126f, 0f);
			m_flHeight = 150f;
			_backGround.height = (int)m_flHeight;
		} else {
			_replyObj.SetActive (false);
			_mainTxtLabel.transform.localPosition = new Vector3 (-458, -80, 0);
			m_flHeight = 110f;
			_backGround.height = (int)m_flHeight;
		}
		// The more/delete button shows when PersionalDataModel's m_uid equals LocalDataManager.ID,
		// or when the message's UId does.
		if (Singleton<PersionalDataModel>.Instance.m_uid == LocalDataManager.ID || m_curMsgData.UId == LocalDataManager.ID) {
			_moreObj.SetActive (true);
		} else {
			_moreObj.SetActive (false);
		}
	}

	public override void Show (object arg = null)
	{
		DisplayObject.SetActive (true);
	}

	public override void Hide (object arg = null)
	{
		DisplayObject.SetActive (false);
	}

	public override void Dispose ()
	{
		// DestroyImmediate removes the GameObject at once, before the base cleanup runs.
		if (DisplayObject != null)
			UnityEngine.GameObject.DestroyImmediate ((UnityEngine.GameObject)DisplayObject);
		base.Dispose ();
	}

	public Vector3 localPosition {
		get {
			return DisplayObject.transform.localPosition;
		}
		set {
			DisplayObject.transform.localPosition = value;
		}
	}

	public bool IsVisible
	{
		// Visibility is taken from the background sprite alone.
		get{return _backGround.isVisible;}
	}

	#endregion
}
