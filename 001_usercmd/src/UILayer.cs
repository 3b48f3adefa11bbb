// Layer a screen belongs to, given to the UIbase and UIBaseView constructors.
public enum UILayer
{
    UIMain,
    OperateUI,
}
