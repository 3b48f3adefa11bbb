// NPC constants (not the NPCConfig table): NpcType is read against NPCConfig.Destroy, where
// UnDestroyNpc marks an obstacle that bombs cannot destroy.
public static class NpcConfig
{
    public enum NpcType
    {
        UnDestroyNpc = 0,
    }
}
