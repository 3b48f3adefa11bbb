// Tabs of the relation panel: follows, fans, rivals, blacklist.
public enum RelationTabType
{
    Attent,
    Fans,
    Enemy,
    Black,
}
