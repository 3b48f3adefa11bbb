// Which selector of a fighter's behaviour tree (AI.cs) a BHTreeSelectorBase is.
public enum BHTreeSelectorType
{
    None,
    Ctrl,
    Death,
    Idle,
    Move,
    Skill,
}
