// Stand-in for the Unity engine (a host program, not rebuilt): the render pipeline settings the code
// sets. Nothing is drawn.
namespace UnityEngine.Rendering.Universal
{
    public class UniversalRenderPipelineAsset : ScriptableObject
    {
        public bool supportsCameraDepthTexture { get; set; }
        public float renderScale { get; set; } = 1f;
    }

    public static class UniversalRenderPipeline
    {
        static UniversalRenderPipelineAsset s_Asset;
        public static UniversalRenderPipelineAsset asset
        {
            get { return s_Asset ?? (s_Asset = ScriptableObject.CreateInstance<UniversalRenderPipelineAsset>()); }
        }
    }
}
