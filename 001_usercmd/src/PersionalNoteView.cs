/*
 * The message board panel for the profile whose id is passed to Show. Show clears the list and
 * requests top messages. OnTopMsgBack adds those and then calls RequestNormal, which pages forward
 * from the last normal message's MId, while RequestPre fetches messages newer than the first one.
 * To send, TrimAll cleans the input and GetInputTrue checks it. _strMid then decides between a new
 * message and a reply; NOTE_REPLY events from NoteItem set it, and ClearInput empties it. NOTE_DEL
 * events lead to a server delete and removal from the list. AddEvent and RemoveEvent register and
 * unregister these listeners.
 */
using System;
using QQMinigame;
using usercmd;
using Cmd;
using UnityEngine;

public class PersionalNoteView : UIBaseView
{
	#region UI Value
	/// <summary>
	/// The board owner's id, parsed in Show and passed to every list and leave-message request.
	/// </summary>
	ulong			_ulongID = 0;
	UIInput			_inputLabel;
	GameObject		_sendObj;
	GameObject		_topObj;
	UILabel			_msgCountLabel;
	UILabel			_endLabel;
	RecentMessage	_curMsgData;
	/// <summary>
	/// The MId to reply to; empty means the next send is a new message.
	/// </summary>
	string			_strMid = string.Empty;
	#endregion

	#region UI Event
	GameObject		_endObj;
	/// <summary>
	/// The total from the last server response, lowered by one on each local delete.
	/// </summary>
	uint			m_intMsgCount = 0;
	UILoopScrollView _loopScrollView = null;
	#endregion

	UIPlayTween		_playTween;

	protected override void InitView()
	{
		base.InitView ();
		_inputLabel = _opLogicBase.GetComponent<UIInput> ("Input_Message");
		_sendObj = _opLogicBase.GetGameObject ("Button_sending");
		_topObj = _opLogicBase.GetGameObject ("Button_Top");
		_msgCountLabel = _opLogicBase.GetComponent<UILabel> ("Label_MessageNum");
		_endObj = _opLogicBase.GetGameObject ("GameObj_End");
		_endLabel = _opLogicBase.GetComponent<UILabel> ("Label_End");
		var item = _opLogicBase.GetGameObject ("GameObj_Item");
		var view = _opLogicBase.GetGameObject ("ScrollView");
		_loopScrollView = view.GetComponent<UILoopScrollView> ();
		if (_loopScrollView == null)
			_loopScrollView = view.AddComponent<UILoopScrollView> ();
		// Hands the item template, the scroll view and the end marker to the loop view.
		_loopScrollView.InitGameObj (item, view, _endObj);
		UIEventListener.Get (_topObj).onClick = OnGotoTop;
		UIEventListener.Get (_sendObj).onClick = OnSendMsg;
		// The end marker also works as a load-more button.
		UIEventListener.Get (_endObj).onClick = OnLoadMoreMsg;
		_playTween = DisplayObject.GetComponent<UIPlayTween>();
	}

	void OnLoadMoreMsg(GameObject go)
	{
		RequestNormal ();
	}

	void OnSendMsg(GameObject go)
	{
		// The input is replaced by its cleaned form before checking, so the field shows the
		// trimmed text.
		_inputLabel.value = TrimAll ();
		if (GetInputTrue ()) {
			// An empty _strMid sends a new message to _ulongID; otherwise the text is sent as a
			// reply to _strMid.
			if (_strMid.Length == 0) {
				NetworkUpdater.instance.RetLeaveMessage (
					(RetErrorMsg err) => {
						if (err.RetCode == 0)
						{
							Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("1834"), PopType.Common);
							// On success, RequestPre pulls in newer messages so the sent one
							// appears, and ClearInput drops the reply target.
							RequestPre();
							ClearInput();
						}
						else
						{
							DoNoteError(err);
						}
					},
					_ulongID,
					_inputLabel.value);
			} else {
				NetworkUpdater.instance.RetReplayMessage(
					(RetErrorMsg err) => {
						if (err.RetCode == 0)
						{
							Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("1835"), PopType.Common);
							RequestPre();
							ClearInput();
						}
						else
						{
							DoNoteError(err);
						}
					},
					_strMid,
					_inputLabel.value);
			}
		}
	}

	private void DoNoteError(RetErrorMsg err)
	{
		switch (err.RetCode)
		{
		// Code 63 shows text 1786 with err.Params, or with 5 when Params is not positive.
		case 63:
			{
                if (err.Params > 0)
                    Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("1786", (int)err.Params), PopType.Common);
                else
                    Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("1786", 5), PopType.Common);
			}
			break;
		default:
			break;
		}
	}

	void ClearInput()
	{
		_strMid = string.Empty;
		_curMsgData = null;
		_inputLabel.value = string.Empty;
		// Clearing defaultText also removes the "@" hint that OnReply set.
		_inputLabel.defaultText = string.Empty;
	}

	void OnGotoTop(GameObject go)
	{
		// The list is emptied first; OnTopMsgBack then reloads the top messages and the normal
		// ones.
		_loopScrollView.ClearAllNote ();
		NetworkUpdater.instance.GetTopMessages (
			OnTopMsgBack,
			_ulongID);
	}

    public override void Show(object arg = null)
    {
        _loopScrollView.ClearAllNote();
        // arg must be non-null and its string a valid ulong, or ulong.Parse throws before the
        // panel shows.
        _ulongID = ulong.Parse(arg.ToString());
        NetworkUpdater.instance.GetTopMessages(OnTopMsgBack, _ulongID);
        this.DisplayObject.SetActive(true);
        base.Show(arg);
		// resetOnPlay replays the tween from its start on every Show.
		if(_playTween != null)
		{
			_playTween.resetOnPlay = true;
			_playTween.Play(true);
		}
    }

	void OnTopMsgBack(usercmd.RetGetTopMessages ret,usercmd.RetErrorMsg err)
	{
		// On error nothing changes, and no normal page is requested.
		if (err == null) {
			m_intMsgCount = ret.MsgNum;
			_msgCountLabel.text = string.Format ("({0})",ret.MsgNum);
			_loopScrollView.AddTopMsg (ret.Datas);
			_endLabel.text = LanguageManager.GetLanguage("1838");
			// Normal messages are requested only after the top ones are added, so they are listed
			// after them.
			RequestNormal();
		}
	}

	public void RequestPre()
	{
        Debuger.Log("RequestPre");
		// With no normal messages loaded there is no MId to anchor on, so the first page is loaded
		// instead.
		if (_loopScrollView.NormalMsgCount > 0) 
		{
			_endLabel.text = LanguageManager.GetLanguage("1792");
			NetworkUpdater.instance.GetNewMessages (OnRequestPre, _ulongID, _loopScrollView.FirstNormalMsg.MId);	
		} else {
			RequestNormal();
		}
	}

	void OnRequestPre(usercmd.RetNewMessages msg,usercmd.RetErrorMsg err)
	{
		if (err == null) {
			m_intMsgCount = msg.MsgNum;
			_msgCountLabel.text = string.Format ("({0})",msg.MsgNum);
			_loopScrollView.InsertNormalMsg (msg.Datas);
			// Compares the loaded count with the server total, e.g. 20 loaded of MsgNum 35 picks
			// text 1838; 35 or more picks 1791.
			if(_loopScrollView.NormalMsgCount < msg.MsgNum)
				_endLabel.text = LanguageManager.GetLanguage("1838");
			else
				_endLabel.text = LanguageManager.GetLanguage("1791");
		}
	}

	public void RequestNormal()
	{
		// Text 1792 stays only while the request is pending; a successful callback replaces it.
		_endLabel.text = LanguageManager.GetLanguage("1792");
		// An empty MId is sent when no normal message is loaded yet.
		NetworkUpdater.instance.RetNextMessage (OnRequestNormal, _ulongID, _loopScrollView.LastNormalMsg != null ? _loopScrollView.LastNormalMsg.MId : string.Empty);
	}

	void OnRequestNormal(RetRecentMessages ret,RetErrorMsg msg)
	{
		if (msg == null) {
			m_intMsgCount = ret.MsgNum;
			_msgCountLabel.text = string.Format ("({0})",ret.MsgNum);
			_loopScrollView.AddNormalMsg (ret.Datas);
			// An empty page also selects 1791, even when NormalMsgCount is still below MsgNum.
			if (ret.Datas.Count > 0 && _loopScrollView.NormalMsgCount < ret.MsgNum) 
				_endLabel.text = LanguageManager.GetLanguage("1838");
			else
				_endLabel.text = LanguageManager.GetLanguage("1791");
		}
	}

	void OnReply(BaseEvent e)
	{
		var msgEvent = e as PersionalEvent;
		if (msgEvent == null)
			return;
		_strMid = msgEvent.m_strMid;
		_curMsgData = msgEvent.m_msgData;
		if (_curMsgData == null)
			return;
		// A reply to the message itself (m_strMid equals MId) mentions Account; any other value
		// mentions RAcc.
		if (_curMsgData.MId != _strMid)
			_inputLabel.defaultText = "@" + _curMsgData.RAcc;
		else
			_inputLabel.defaultText = "@" + _curMsgData.Account;
		_inputLabel.isSelected = true;
	}

	void OnDelMsg(BaseEvent e)
	{
		var msgEvent = e as PersionalEvent;
		if (msgEvent == null)
			return;
		// The callback below reads this field, not the event, when it removes the entry.
		_curMsgData = msgEvent.m_msgData;
		if (_curMsgData == null)
			return;
		NetworkUpdater.instance.RetDeleteMessage(
			(RetErrorMsg err)=>{
				if (err.RetCode == 0){
					// Guards the unsigned count: 0 minus 1 would wrap to uint.MaxValue.
					if (m_intMsgCount == 0)
						m_intMsgCount = 0;
					else
						m_intMsgCount -= 1;
					_msgCountLabel.text = string.Format("({0})",m_intMsgCount);
					_loopScrollView.DelMsg(_curMsgData);
			        // ClearInput also drops any pending reply target and the input text.
			        ClearInput();
				}
			},
			_curMsgData.MId);
	}

	protected override void AddEvent()
	{
		base.AddEvent ();
		// The same handler instances are removed in RemoveEvent.
		EventDispatcher.Instance.AddEventListener (PersionalEvent.NOTE_REPLY, OnReply);
		EventDispatcher.Instance.AddEventListener (PersionalEvent.NOTE_DEL, OnDelMsg);
	}

	protected override void RemoveEvent()
	{
		base.RemoveEvent ();
		EventDispatcher.Instance.RemoveEventListener (PersionalEvent.NOTE_REPLY, OnReply);
		EventDispatcher.Instance.RemoveEventListener (PersionalEvent.NOTE_DEL, OnDelMsg);
	}

	public override void Hide (object arg = null)
	{
		base.Hide (arg);
        this.DisplayObject.SetActive(false);
	}

	/// <summary>
	/// 去空格
	/// </summary>
	private string TrimAll()
	{	
		string str = _inputLabel.value;
		// Trims spaces, newlines and the three listed thin or zero-width spaces from both ends,
		// removes inner newlines and ASCII spaces, strips HTML and cuts to 64 characters, e.g. " a
		// b\n" becomes "ab".
		str = str.Trim(new char[] { ' ', '\n','\u200A','\u200B','\u2009' });
		str = str.Replace("\n",string.Empty);
		str = str.Replace(" ",string.Empty);
		str = StrUtil.KillHtml(str);
		if (str.Length > 64)
			str = str.Substring(0,64);
		return str;
	}

	public bool GetInputTrue()
	{
		// Empty or one-character input is refused with a popup. Valid input passes through
		// ReplaceUnSafeText, which rewrites the field before it is sent.
		if (string.IsNullOrEmpty (_inputLabel.value)) {
            Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("182"), PopType.Common);
			return false;
		}
		if (_inputLabel.value.Length < 2) {
			Singleton<PopMessageItemMgr>.Instance.ShowMsg(LanguageManager.GetLanguage("1840"), PopType.Common);
			return false;
		}
		_inputLabel.value = unsafeconfig.ReplaceUnSafeText(_inputLabel.value);
		return true;
	}
}
