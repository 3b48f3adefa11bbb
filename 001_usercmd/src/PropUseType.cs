// State of a shop item as the server's WidNode.State: None is not owned (also for items the server
// did not list); ShowItem marks NoUse "free", Bag "act" and Using "use" (equipped).
public enum PropUseType
{
    None = 0,
    NoUse = 1,
    Bag = 2,
    Using = 3,
}
