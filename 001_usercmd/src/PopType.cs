// Kind of flying toast: PopMessageItemMgr ignores None, shows Common as a UICommonPopItem and
// Warning as a UIWarningPopItem.
public enum PopType
{
    None,
    Common,
    Warning,
}
