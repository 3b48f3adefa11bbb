/*
 * Recycling list of RecentMessage rows inside an NGUI scroll view. Data lives in _lstAllMsg,
 * rebuilt on every change as top messages followed by normal messages, and each live NoteItem
 * keeps an m_dataIndex into it. Each Update grows or trims the row window by at most one row per
 * end. A visible edge row with more data beside it gets a neighbour, and two hidden rows at an
 * edge lose the outer one to a small pool. Rows stack downward from _itemStartPos, and the end
 * object is kept just below the last row.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using usercmd;

public class UILoopScrollView : MonoBehaviour
{
    public GameObject m_noteItemPrefab { get; private set; }
    public GameObject m_scrollView { get; private set; }
    public GameObject m_endObj { get; private set; }

    private List<RecentMessage> _lstTopMsg = new List<RecentMessage>();
    private List<RecentMessage> _lstNormalMsg = new List<RecentMessage>();
    /// <summary>
    /// Combined view of top then normal messages; it changes only in AllMsgChange, DelMsg and
    /// ClearAllNote.
    /// </summary>
    private List<RecentMessage> _lstAllMsg = new List<RecentMessage>();
    
    private UISprite _endSprite;
    private NoteItem _firstNoteItem;
    private NoteItem _lastNoteItem;
    private float _flItemGapDist;
    private Vector3 _itemStartPos = Vector3.zero;
    private UIScrollView _scrollView;

    /// <summary>
    /// Live rows ordered top to bottom; _firstNoteItem and _lastNoteItem point at its ends.
    /// </summary>
    private List<NoteItem> _lstNoteItem;
    private Queue<NoteItem> _queNoteItemPool = new Queue<NoteItem>();
    private ulong _ulongID;
    private bool _blIsAwaked;

    public void InitGameObj(GameObject itemPrefab, GameObject scrollView, GameObject endObj)
    {
        m_noteItemPrefab = itemPrefab;
        m_scrollView = scrollView;
        m_endObj = endObj;
        _scrollView = m_scrollView.GetComponent<UIScrollView>();
        _endSprite = m_endObj.transform.Find("GameObj_EndDycBG").GetComponent<UISprite>();
    }

    public void AddTopMsg(List<RecentMessage> lst)
    {
        _lstTopMsg.AddRange(lst);
		AllMsgChange();
    }

    public void AddNormalMsg(List<RecentMessage> value)
    {
        _lstNormalMsg.AddRange(value);
        AllMsgChange();
    }

    public RecentMessage LastNormalMsg
    {
        get
        {
            // Returns the last entry of the normal list, or null when it is empty. FirstNormalMsg
            // has no such check and needs at least one normal message.
            if (_lstNormalMsg.Count == 0) { return null; }
            return _lstNormalMsg[_lstNormalMsg.Count - 1];
        }
    }

    public int NormalMsgCount
    {
        get { return _lstNormalMsg.Count; }
    }

    public RecentMessage FirstNormalMsg
    {
        get { return _lstNormalMsg[0]; }
    }

    /// <summary>
    /// Rebuilds the combined list, then re-reads each live row's index by looking up its message.
    /// Adding top messages or prepending normal ones shifts positions. Example: inserting 5 normal
    /// messages moves a row showing a normal message at index 2 to index 7. A row whose message is
    /// gone gets -1 from IndexOf.
    /// </summary>
    private void AllMsgChange()
    {
        _lstAllMsg.Clear();
        if (_lstTopMsg != null && _lstTopMsg.Count > 0)
        {
            _lstAllMsg.AddRange(_lstTopMsg);
        }
        _lstAllMsg.AddRange(_lstNormalMsg);

        if (_firstNoteItem != null && _firstNoteItem.m_curMsgData != null)
        {
            int oldIndex = _firstNoteItem.m_dataIndex;
            int newIndex = _lstAllMsg.IndexOf(_firstNoteItem.m_curMsgData);
            if (oldIndex != newIndex)
            {
                _firstNoteItem.m_dataIndex = newIndex;
            }
        }
        if (_lstNoteItem != null)
        {
            foreach (NoteItem item in _lstNoteItem)
            {
                item.m_dataIndex = _lstAllMsg.IndexOf(item.m_curMsgData);
            }
        }
    }

    /// <summary>
    /// delIndex is taken before removal. If the removed message was at or past the new end, the
    /// bottom row is dropped. Otherwise rows at or after delIndex keep their index and are rebound
    /// to the message that slid into it, and rows whose index now falls off the end are dropped.
    /// Example: deleting index 1 of 4 makes the row at 1 show the old index-2 message, the row at 2
    /// show the old index-3 message, and removes the row at 3.
    /// </summary>
    public void DelMsg(RecentMessage msg)
    {
        int delIndex = _lstAllMsg.IndexOf(msg);
        if (_lstAllMsg.Contains(msg)) { _lstAllMsg.Remove(msg); }
        if (_lstTopMsg.Contains(msg)) { _lstTopMsg.Remove(msg); }
        if (_lstNormalMsg.Contains(msg)) { _lstNormalMsg.Remove(msg); }
        if (delIndex >= _lstAllMsg.Count)
        {
            PutNoteItemToPool(_lstNoteItem[_lstNoteItem.Count - 1]);
            _lstNoteItem.RemoveAt(_lstNoteItem.Count - 1);
        }
        else
        {
            for (int i = _lstNoteItem.Count - 1; i >= 0; --i)
            {
                if (_lstNoteItem[i].m_dataIndex >= _lstAllMsg.Count)
                {
                    PutNoteItemToPool(_lstNoteItem[_lstNoteItem.Count - 1]);
                    _lstNoteItem.RemoveAt(i);
                }
                else if (_lstNoteItem[i].m_dataIndex >= delIndex)
                {
                    RecentMessage nextData = _lstAllMsg[_lstNoteItem[i].m_dataIndex];
                    _lstNoteItem[i].SetInfo(nextData, _lstTopMsg.Contains(nextData));
                }
            }
        }
        // Positions are recomputed from the first row down, each row sitting its predecessor's
        // height plus the gap below it. With no rows left, the end object returns to the start.
        if (_lstNoteItem.Count > 0)
        {
            _lastNoteItem = _lstNoteItem[_lstNoteItem.Count - 1];
            for (int i = 1; i < _lstNoteItem.Count; ++i)
            {
                _lstNoteItem[i].localPosition = _lstNoteItem[i - 1].localPosition - new Vector3(0, _lstNoteItem[i - 1].m_flHeight + _flItemGapDist, 0);
            }
        }
        else
        {
            m_endObj.transform.localPosition = _itemStartPos;
            ResetEndObjHeight();
        }
    }

    /// <summary>
    /// The background is resized only when the end object is at y -110 or lower, using height = 480
    /// + y, so y -200 gives 280. Above -110 the height is left as it is.
    /// </summary>
    private void ResetEndObjHeight()
    {
        if (m_endObj.transform.localPosition.y <= -110)
        {
            _endSprite.height = 480 + (int)m_endObj.transform.localPosition.y;
        }
    }

    /// <summary>
    /// Prepends to the normal list; live rows keep showing their messages because AllMsgChange
    /// re-indexes them.
    /// </summary>
    public void InsertNormalMsg(List<RecentMessage> value)
    {
        _lstNormalMsg.InsertRange(0, value);
        AllMsgChange();
    }

    void Update()
    {

        // With no data, the end object sits at the start position and no rows are built.
        if (_lstAllMsg.Count == 0)
        {
            m_endObj.transform.localPosition = _itemStartPos;
            ResetEndObjHeight();
            return;
        }
        // The first row is built for index 0, so the list starts showing from the top.
        if (_lstNoteItem == null || _lstNoteItem.Count == 0)
        {
            _lstNoteItem = new List<NoteItem>();
            NoteItem firstItem = GetNoteItemFromPool();
            InitNoteItem(firstItem, 0, _lstAllMsg[0]);
            _firstNoteItem = _lastNoteItem = firstItem;
            _lstNoteItem.Add(firstItem);
        }

        // If no live row is visible, the window is left unchanged this frame and the end object is
        // not moved.
        bool isNoSight = true;
        foreach (NoteItem nt in _lstNoteItem)
        {
            if (nt.IsVisible)
            {
                isNoSight = false;
            }
        }
        if (isNoSight)
        {
            return;
        }

        // Top edge: extend upward while the first row is visible and earlier data exists. Recycle
        // the first row only once it and the row below it are both hidden, so one hidden row stays
        // as a buffer.
        if (_firstNoteItem.IsVisible)
        {
            if (_firstNoteItem.m_dataIndex > 0)
            {
                NoteItem newFont = GetNoteItemFromPool();
                int newIndex = _firstNoteItem.m_dataIndex - 1;
                AddToFront(_firstNoteItem, newFont, newIndex, _lstAllMsg[newIndex]);
                _firstNoteItem = newFont;
                _lstNoteItem.Insert(0, newFont);
            }
        }
        else if (_lstNoteItem.Count >= 2 && !_lstNoteItem[0].IsVisible && !_lstNoteItem[1].IsVisible)
        {
            _lstNoteItem.Remove(_firstNoteItem);
            PutNoteItemToPool(_firstNoteItem);
            _firstNoteItem = _lstNoteItem[0];
        }
        // Bottom edge, mirrored: extend while later data exists, and recycle the last row when it
        // and the row above are both hidden.
        if (_lastNoteItem.IsVisible)
        {
            if (_lastNoteItem.m_dataIndex < _lstAllMsg.Count - 1)
            {
                NoteItem newBack = GetNoteItemFromPool();
                int newIndex = _lastNoteItem.m_dataIndex + 1;
                AddToBack(_lastNoteItem, newBack, newIndex, _lstAllMsg[newIndex]);
                _lastNoteItem = newBack;
                _lstNoteItem.Add(newBack);
            }
        }
        else if (_lstNoteItem.Count >= 2 && !_lstNoteItem[_lstNoteItem.Count - 1].IsVisible && !_lstNoteItem[_lstNoteItem.Count - 2].IsVisible)
        {
            _lstNoteItem.Remove(_lastNoteItem);
            PutNoteItemToPool(_lastNoteItem);
            _lastNoteItem = _lstNoteItem[_lstNoteItem.Count - 1];
        }
        // The end object sits one row height plus the gap below the last row.
        m_endObj.transform.localPosition = _lastNoteItem.localPosition - new Vector3(0, _lastNoteItem.m_flHeight + _flItemGapDist, 0);
        ResetEndObjHeight();
    }

    /// <summary>
    /// The new row goes below lastItem by lastItem's height plus the gap. Example: last at y -100
    /// with height 80 and gap 10 puts the new row at y -190.
    /// </summary>
    private void AddToBack(NoteItem lastItem, NoteItem newItem, int newIndex, RecentMessage newData)
    {
        InitNoteItem(newItem, newIndex, newData);
        float addHeight = lastItem.m_flHeight + _flItemGapDist;
        newItem.localPosition = lastItem.localPosition - new Vector3(0, addHeight, 0);
    }

    /// <summary>
    /// Upward placement uses the new row's own height, since that row must fit above preNoteItem.
    /// </summary>
    private void AddToFront(NoteItem preNoteItem, NoteItem newNoteItem, int newIndex, RecentMessage newData)
    {
        InitNoteItem(newNoteItem, newIndex, newData);
        float addHeight = newNoteItem.m_flHeight + _flItemGapDist;
        newNoteItem.localPosition = preNoteItem.localPosition + new Vector3(0, addHeight, 0);
    }

    /// <summary>
    /// Resets the position to the start; every row but the first is then moved relative to a
    /// neighbour by the caller.
    /// </summary>
    private void InitNoteItem(NoteItem item, int index, RecentMessage data)
    {
        item.m_dataIndex = index;
        item.SetInfo(data, _lstTopMsg.Contains(data));
        item.localPosition = _itemStartPos;
    }

    /// <summary>
    /// Takes a pooled row when possible, otherwise adds a new prefab child under the scroll view.
    /// Either way Show is called before the row is returned.
    /// </summary>
    private NoteItem GetNoteItemFromPool()
    {
        NoteItem noteItem = null;
        if (_queNoteItemPool.Count == 0)
        {
            GameObject obj = NGUITools.AddChild(m_scrollView, m_noteItemPrefab);
            noteItem = new NoteItem();
            noteItem.SetDisplayObject(obj);
        }
        else
        {
            noteItem = _queNoteItemPool.Dequeue();
        }
        noteItem.Show();
        return noteItem;
    }

    /// <summary>
    /// The pool keeps at most four rows: while it holds three or fewer, the row is hidden and
    /// queued, and beyond that it is disposed.
    /// </summary>
    private void PutNoteItemToPool(NoteItem item)
    {
        if (_queNoteItemPool.Count > 3)
        {
            item.Dispose();
            return;
        }
        item.Hide();
        _queNoteItemPool.Enqueue(item);
    }

    /// <summary>
    /// Clears all data and pools every live row. Update rebuilds from index 0 afterwards, because
    /// the rows list is left empty.
    /// </summary>
    public void ClearAllNote()
    {
        _lstAllMsg.Clear();
        _lstNormalMsg.Clear();
        _lstTopMsg.Clear();
        if(_lstNoteItem != null && _lstNoteItem.Count > 0)
        {
            foreach(NoteItem item in _lstNoteItem)
            {
                PutNoteItemToPool(item);
            }
            _lstNoteItem.Clear();
        }
        // The scroll view is reset at the end of this frame and again at the end of the next,
        // through a coroutine started on MainEntry.Instance rather than on this component.
        if(_scrollView != null)
            MainEntry.Instance.StartCoroutine(UpdateScrollView());
    }



    IEnumerator UpdateScrollView()
    {
        yield return new WaitForEndOfFrame();
        _scrollView.ResetPosition();
        yield return new WaitForEndOfFrame();
        _scrollView.ResetPosition();
    }

}
