// Period of a rank list; the value is sent as the request's page type.
public enum RankSubTabType
{
    Day = 1,
    Week = 2,
    Month = 3,
}
