// Kind of a battle unit, as UnitFactory creates them.
public enum UnitType
{
    Hero,
    Player,
    Npc,
    FixedNpc,
    Explode,
    NpcExplode,
    Prop,
    Bomb,
    NpcWarning,
}
