// Values of NetworkUpdater.curModel beside the battle modes (BattleType): Initialization is the
// state the login screen resets it to.
public static class EnumModel
{
    public const int Initialization = 0;
}
