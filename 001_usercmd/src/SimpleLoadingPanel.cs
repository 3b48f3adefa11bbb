/*
 * Loading overlay with an optional message: ShowUI writes the argument into Label_Des, or clears
 * the label when no argument is given.
 */
using UnityEngine;

class SimpleLoadingPanel : UIbase {

    public UILabel Label_Des;

    public override bool isShared
    {
        get
        {
            return true;
        }
    }

    public override void Init()
    {
        base.Init();
        var tTransform = m_gameobj.transform;
        Label_Des = tTransform.FindChild("Label_Des").GetComponent<UILabel>();
    }

    public override void ShowUI(string uiName, object arg = null)
    {
        base.ShowUI(uiName, arg);
        if (arg != null)
        {
            // A non-string argument makes the as cast yield null, and the label gets null text.
            Label_Des.text = arg as string;
        }
        else {
            Label_Des.text = string.Empty;
        }
    }
}
