/// <summary>
/// Holds the login state, sub-state and login flow step in one lazily created shared instance,
/// starting at LoginingState with SubState None.
/// </summary>
public class GameState
{
    public ServerState LoginState;
    public ServerState SubState;
    public FlowState CurLoginFlowState;
    private GameState()
    {
        CurLoginFlowState = FlowState.LoginingState;
        SubState = ServerState.None;
    }

    private static GameState m_gameStateInstance = null;
    public static GameState GetInstance()
    {
        if (m_gameStateInstance == null) {
            m_gameStateInstance = new GameState();
        }
        return m_gameStateInstance;
    }
}
