// Stand-in for the Unity engine (a host program, not rebuilt): colliders.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }
}
