/*
 * Base for pop message items. The constructor stores the text and calls the virtual
 * OnInitDisplayObject, so a subclass override runs before the subclass constructor body and must
 * set _resName and _popType before calling the base. Show adds the object to the UI and starts an
 * eased move from _startPosition to _targetPosition. A timer then calls ShowEnd, which returns the
 * item to PopMessageItemMgr's pool.
 */
using UnityEngine;

public class UIPopItemBase : IDisplayOjbect
{
	//Constructor
	public UIPopItemBase(string content)
	{
		_content = content;
		OnInitDisplayObject();
	}

	//Public

	// 改变内容
	public void ChangeContent(string value)
	{
		// Only stores the text; the subclasses' Show writes it to the label.
		_content = value;
	}

	//Protected

	// 初始化界面内容
	protected virtual void OnInitDisplayObject()
	{
		if (string.IsNullOrEmpty(_resName))
		{
			Debuger.LogWarning("[UIPopItemBase.OnInitDisplayObject() => Pop资源名为空!!!]");
			return;
		}
		_displayObject = Singleton<GameResMgr>.Instance.GetUIPrefabByName(_resName, false);
		if(_displayObject == null)
		{ return; }
		_transform = _displayObject.transform;
	}

	// 添加到UI队列里
	public virtual void Show()
	{
		Singleton<UIManager>.Instance.AddChild(DisplayObject);
		StartAnimation();
	}

	// 简单的飞行缓动动画
	protected virtual void StartAnimation()
	{
		_transform.localPosition = _startPosition;
		TweenPosition.Begin(DisplayObject, _animationTime, _targetPosition).method = UITweener.Method.EaseOut;
		// The delay is twice the tween duration scaled by 1000; for example, 0.8 gives 1600.
		_timerID = TimerHeap.AddTimer((uint)(_animationTime * 2000), 0, ShowEnd);
	}

	// 动画播放结束逻辑
	protected virtual void ShowEnd()
	{
		TimerHeap.DelTimer(_timerID);
		Singleton<PopMessageItemMgr>.Instance.ReturnPopObject(this);
	}

	//Property
	public GameObject DisplayObject
	{
		get
		{
			return _displayObject;
		}
		set
		{
			_displayObject = value;
		}
	}
    public PopType ItemPopType
    {
        get
        {
            return _popType;
        }
    }
	//Field
	protected GameObject _displayObject;
	protected PopType _popType;
	protected string _resName;
	protected Transform _transform;
	protected uint _timerID;
	protected Vector3 _startPosition;
	protected Vector3 _targetPosition;
	protected float _animationTime;
	protected UILabel _uiLabel;
	protected string _content;
}
