/// <summary>
/// Turns a start-buff message into an executor from its buff config. Type 1 gives a plain BuffExec
/// and type 2 a BuffPropChange. Any other type returns null, and a missing config also returns null
/// after logging a warning.
/// </summary>
public class BuffFactory : Singleton<BuffFactory>
{
    
    public const int Buff_SkillChange = 1;
    public const int Buff_PropChange = 2;

    public BuffExec CreateBuff(usercmd.MsgStartBuff data)
    {
        BuffConfig config = BuffConfig.Get((int)data.BuffId);

        if (config == null)
        {
            Debuger.LogWarning("[BuffFactory.CreateBuff() => buff创建失败, buff配置id:" + data.BuffId + "]");
            return null;
        }

        BuffExec be = null;

        switch (config.BuffType)
        {
            case Buff_SkillChange:
                be = new BuffExec(data, config);
                break;
            case Buff_PropChange:
                be = new BuffPropChange(data, config);
                break;
            default:
                break;
        }
        return be;
    }
}
