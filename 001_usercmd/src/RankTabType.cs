// Tabs of the rank panel.
public enum RankTabType
{
    Killer,
    Fans,
    Soul,
    Level,
}
