/*
 * A profile tab page that only shows or hides its display object; Show parses the argument as an
 * unsigned number, so it needs a numeric argument.
 */
using usercmd;
using UnityEngine;
class LevelView : UIBaseView
{
    protected override void InitView()
    {
        base.InitView();
    }


    public override void Show(object arg = null)
    {
        ulong uid = ulong.Parse(arg.ToString());
        base.Show(arg);
        DisplayObject.SetActive(true);
    }

    public override void Hide(object arg = null)
    {
        base.Hide(arg);
        DisplayObject.SetActive(false); 
    }
}
