// Step of the login flow that GameState holds.
public enum FlowState
{
    LoginingState,
}
