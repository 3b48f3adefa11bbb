// Tabs of the user center panel (UserInfoTable); PersonalData is the default.
public enum UserInfoTabType
{
    PersonalData,
    UserAccout,
    MathRecord,
}
