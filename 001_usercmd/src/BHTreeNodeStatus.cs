// Life of a behaviour tree node (BHTreeNodeBase): begun, updating, ended, disposed.
public enum BHTreeNodeStatus
{
    Start,
    Running,
    End,
    Dispose,
}
