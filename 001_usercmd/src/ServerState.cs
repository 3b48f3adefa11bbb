// Server connection state that GameState holds.
public enum ServerState
{
    None,
}
