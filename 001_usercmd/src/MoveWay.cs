// Move ways as the server sends them (see Way): SceneInterface.MoveWayToAngle turns them into a
// facing; any other way (3, up) faces 0 degrees.
public enum MoveWay
{
    Left = 1,
    Right = 2,
    Down = 4,
}
