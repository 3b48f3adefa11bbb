/*
 * Warning pop message that picks the warning prefab before the base loads it and finds the label
 * under its background. It floats from (-30,190) to (-30,250) over 1, so the base end timer is
 * 2000.
 */
using UnityEngine;

public class UIWarningPopItem : UIPopItemBase
{
	public UIWarningPopItem(string content) : base(content) { }
	protected override void OnInitDisplayObject()
	{
		_resName = GamePopItemResName.WARNING;
		_popType = PopType.Warning;
		base.OnInitDisplayObject();
		_uiLabel = _transform.Find("SensitiveWordsBG/Label_SensitiveWords").GetComponent<UILabel>();
	}
	public override void Show()
	{
		_uiLabel.text = _content;
		_startPosition = new Vector3(-30, 190, 0);
		_targetPosition = new Vector3(-30, 250, 0);
		_animationTime = 1f;
		base.Show();
	}
}
