// Stand-in for UnityEngine: Physics, Collider, BoxCollider, MeshCollider, RaycastHit (no physics: rays hit nothing).
namespace UnityEngine
{
    public class Collider : Component
    {
        /// <summary>
        /// A plain field here, where Unity has a property; setting it changes nothing else.
        /// </summary>
        public bool enabled = true;
    }

    public sealed class BoxCollider : Collider { }

    public sealed class MeshCollider : Collider { }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = default(RaycastHit); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = default(RaycastHit); return false; }
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) { return new RaycastHit[0]; }
    }
}
