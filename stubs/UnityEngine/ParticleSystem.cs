// Stand-in for the Unity engine (a host program, not rebuilt): particle system types. Emitted
// particles are kept (position and rotation) so that a test can read them; nothing is simulated.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ParticleSystemShapeType
    {
        Sphere = 0, Hemisphere = 2, Cone = 4, Box = 5, Mesh = 6, ConeVolume = 8, Circle = 10, SingleSidedEdge = 12,
        MeshRenderer = 13, SkinnedMeshRenderer = 14, BoxShell = 15, BoxEdge = 16, Donut = 17, Rectangle = 18, Sprite = 19, SpriteRenderer = 20
    }

    public class ParticleSystem : Component
    {
        public struct EmitParams
        {
            public Vector3 position { get; set; }
            public float rotation { get; set; }
        }

        public readonly List<EmitParams> emitted = new List<EmitParams>();
        public void Emit(EmitParams emitParams, int count)
        {
            for (int i = 0; i < count; i++) emitted.Add(emitParams);
        }
    }

    public class ParticleSystemRenderer : Renderer { }
}
