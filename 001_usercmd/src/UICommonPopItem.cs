/*
 * Common pop message that sets its resource name and type before the base loads the prefab. It
 * skips showing when no label was found, and otherwise floats from y 160 to 245 over 0.8, which
 * puts the base end timer at 1600.
 */
using UnityEngine;

public class UICommonPopItem : UIPopItemBase
{
	public UICommonPopItem(string content) : base(content)
	{}
	protected override void OnInitDisplayObject()
	{
		_resName = GamePopItemResName.COMMON;
		_popType = PopType.Common;
		base.OnInitDisplayObject();
		if (_transform == null)
		{
			return;
		}
		_uiLabel = _transform.Find("Label_Pop").GetComponent<UILabel>();
	}
	public override void Show()
	{
		if (_uiLabel == null)
		{
			return;
		}
		_startPosition = new Vector3(0, 160, 0);
		_targetPosition = new Vector3(0, 245, 0);
		_animationTime = 0.8f;
		base.Show();
		_uiLabel.text = _content;
	}
}
