// Explosion directions, numbered as the move ways (Way, SceneUtils.WayDirections) so that
// SceneInterface.MoveWayToVec3 turns an explosion piece; BombMgr creates the centre piece with 13.
public enum Direction
{
    LEFT = 1,
    RIGHT = 2,
    TOP = 3,
    BOTTOM = 4,
    CENTER = 13,
}
