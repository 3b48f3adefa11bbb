// SkillConfig.SkillTargetType. Its comment names 0 (no direction) and 1 (a direction); a skill that
// targets the nearest bomb (BombMgr.OnCheckSelectBombAndPush) is a third kind.
public enum SkillTargetType
{
    SkillTargetTypeBomb = 2,
}
