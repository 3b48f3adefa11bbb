// Life of an effect node: Non stays until it is removed, Time dies after its time, Trail is an
// EffectTrail.
public enum EffectType
{
    Non,
    Time,
    Trail,
}
