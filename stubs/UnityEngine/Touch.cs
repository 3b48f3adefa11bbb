// Stand-in for UnityEngine.Touch (one finger on the screen): written from its callers in the game.
namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }
}
