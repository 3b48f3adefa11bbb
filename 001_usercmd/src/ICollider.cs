// Marks a unit that takes part in collision (Fighter, FixedNpc); nothing calls through it.
public interface ICollider
{
}

// Imported by Fighter, FixedNpc, Npc, NpcExplode and Hero, which take nothing from it.
namespace LaunchInfo { }
