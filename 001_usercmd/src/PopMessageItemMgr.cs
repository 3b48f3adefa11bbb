/*
 * Queues short pop messages and shows them one at a time through reusable pop items. ShowMsg
 * appends to a pending list, and Update pops the oldest entry and shows it no sooner than one
 * second after the previous show. Each item returns itself through ReturnPopObject into a per-type
 * pool, which CreatePopItemByType draws from.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopMessageItemMgr : Singleton<PopMessageItemMgr>
{
	public PopMessageItemMgr()
	{
		_uiPopItemDict = new Dictionary<PopType, List<UIPopItemBase>>();
	}
	public void ShowMsg(string content, PopType popType = PopType.Common)
	{
		if (string.IsNullOrEmpty(content) || popType == PopType.None)
		{
			return;
		}
		// 避免同一帧处理同样的内容，提示多条同内容的界面
		for (int i = 0; i < _lstPopDataModel.Count; ++i)
		{
			if (_lstPopDataModel[i].m_strContent == content)
			{
				return;
			}
		}
		// The duplicate scan above covers only messages still pending, so text equal to one
		// already shown can be queued again.
		PopMessageDataModel dataModel = new PopMessageDataModel(content, popType);
		_lstPopDataModel.Add(dataModel);
	}

	// 逐条显示内容
	public void Update()
	{
		if (_lstPopDataModel == null || _lstPopDataModel.Count == 0)
		{
			return;
		}

		// Uses real time, which ignores Unity's time scale. With the last show at 10.3, the next
		// one waits until 11.3. _lastShowTime starts at 0, so nothing shows before one second of
		// real time has passed.
		float dt = Time.realtimeSinceStartup - _lastShowTime;
		if (dt < 1f)
		{
			return;
		}

		// 从显示内容队列里弹出最先添加的一条显示
		PopMessageDataModel dataModel = _lstPopDataModel[0];
		_lstPopDataModel.RemoveAt(0);

		// 根据类型获取对应的Pop逻辑
		UIPopItemBase popItem = CreatePopItemByType(dataModel);
		// The message is already dequeued and the timestamp is left unchanged, so an unsupported
		// type is dropped and the next message can show on the following call.
		if (popItem == null)
		{
			Debuger.LogWarning("[PopMessageItemMgr.ShowMsg() => 未找类型为" + dataModel.m_popType + "对应的提示界面逻辑!!!]");
			return;
		}
		
		popItem.Show();
		_lastShowTime = Time.realtimeSinceStartup;
	}

	// 方便UI重用
	public void ReturnPopObject(UIPopItemBase item)
	{
		// Pools the item under its own type, creating that type's list the first time, then takes
		// the item off the UI.
		List<UIPopItemBase> itemList;
		if (_uiPopItemDict.ContainsKey(item.ItemPopType))
		{
			itemList = _uiPopItemDict[item.ItemPopType];
		}
		else
		{
			itemList = new List<UIPopItemBase>();
			_uiPopItemDict.Add(item.ItemPopType, itemList);
		}
		itemList.Add(item);
		Singleton<UIManager>.Instance.RemoveChild(item.DisplayObject, true);
	}

	//Private

	// 从UIItemList队列里获取对应类型的UI或新建一个
	private UIPopItemBase CreatePopItemByType(PopMessageDataModel data)
	{
		// A pooled item receives the new text through ChangeContent. When none is pooled, only
		// Common and Warning can be built, and any other type returns null.
		if (_uiPopItemDict == null)
		{
			return null;
		}
		UIPopItemBase popItem = null;
		List<UIPopItemBase> itemList = null;
		if (_uiPopItemDict.ContainsKey(data.m_popType))
		{
			itemList = _uiPopItemDict[data.m_popType];
		}
		if (itemList != null && itemList.Count > 0)
		{
			popItem = itemList[0];
			popItem.ChangeContent(data.m_strContent);
			itemList.RemoveAt(0);
		}
		else if (data.m_popType == PopType.Common)
		{
			popItem = new UICommonPopItem(data.m_strContent);
		}
		else if (data.m_popType == PopType.Warning)
		{
			popItem = new UIWarningPopItem(data.m_strContent);
		}
		return popItem;
	}

	//Field
	private Dictionary<PopType, List<UIPopItemBase>> _uiPopItemDict;
	private List<PopMessageDataModel> _lstPopDataModel = new List<PopMessageDataModel>();
	private float _lastShowTime;
	private List<UIPopItemBase> _lstWaitItem = new List<UIPopItemBase>();
}
