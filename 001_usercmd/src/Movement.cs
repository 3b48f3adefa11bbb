// Scroll direction of LoopTableScreen.
public enum Movement
{
    Horizontal,
    Vertical,
}
