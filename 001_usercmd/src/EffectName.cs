/// <summary>
/// Holds one named effect resource string for shared use.
/// </summary>
public class EffectName
{
    public static readonly string Npc_Tips = "pop_fangkuai_tishi";
}
