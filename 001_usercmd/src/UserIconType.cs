// Size of a user icon; the value is the suffix of the texture name ("1001_2"), Middle being the 2
// that SelectCarrerPanel asks for.
public enum UserIconType
{
    Big = 1,
    Middle = 2,
    Small = 3,
}
