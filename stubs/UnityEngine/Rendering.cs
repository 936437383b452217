// Stand-in for the Unity engine (a host program, not rebuilt): the render pipeline settings the code
// sets, and the frame's render: after LateUpdate, for each enabled camera, the renderer features of
// the pipeline's renderer asset enqueue their passes, which run in event order. Nothing is drawn;
// the command buffers a pass executes are logged in Graphics.executed.
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public struct ScriptableRenderContext
    {
        public void ExecuteCommandBuffer(CommandBuffer commandBuffer) { Graphics.ExecuteCommandBuffer(commandBuffer); }
        /// <summary>
        /// Submit is empty here; in Unity it sends the scheduled commands to the graphics device.
        /// </summary>
        public void Submit() { }
    }
}

namespace UnityEngine.Rendering.Universal
{
    public class UniversalRenderPipelineAsset : ScriptableObject
    {
        public bool supportsCameraDepthTexture { get; set; }
        public ScriptableRendererData scriptableRendererData { get; } = ScriptableObject.CreateInstance<ScriptableRendererData>();
        public float renderScale { get; set; } = 1f;
    }

    public class ScriptableRendererData : ScriptableObject
    {
        public List<ScriptableRendererFeature> rendererFeatures = new List<ScriptableRendererFeature>();
    }

    public enum RenderPassEvent
    {
        BeforeRendering = 0, BeforeRenderingOpaques = 250, AfterRenderingOpaques = 300, BeforeRenderingTransparents = 450,
        AfterRenderingTransparents = 500, BeforeRenderingPostProcessing = 550, AfterRendering = 1000
    }

    public struct CameraData
    {
        public Camera camera;
    }

    public struct RenderingData
    {
        public CameraData cameraData;
    }

    public abstract class ScriptableRenderPass
    {
        public RenderPassEvent renderPassEvent { get; set; } = RenderPassEvent.AfterRenderingOpaques;
        public abstract void Execute(ScriptableRenderContext context, ref RenderingData renderingData);
    }

    public class ScriptableRenderer
    {
        internal readonly List<ScriptableRenderPass> m_Passes = new List<ScriptableRenderPass>();
        public void EnqueuePass(ScriptableRenderPass pass) { m_Passes.Add(pass); }
    }

    public abstract class ScriptableRendererFeature : ScriptableObject
    {
        public bool isActive { get; private set; } = true;
        public void SetActive(bool active) { isActive = active; }
        public abstract void Create();
        public abstract void AddRenderPasses(ScriptableRenderer renderer, ref RenderingData renderingData);
        void OnEnable() { Create(); }
    }

    public static class UniversalRenderPipeline
    {
        static UniversalRenderPipelineAsset s_Asset;
        public static UniversalRenderPipelineAsset asset
        {
            // URP's asset is null unless the graphics settings use a URP asset; this stub creates
            // one on first read, and Render does nothing before that.
            get { return s_Asset ?? (s_Asset = ScriptableObject.CreateInstance<UniversalRenderPipelineAsset>()); }
        }

        /// <summary>Renders the frame for each enabled camera, lowest depth first.</summary>
        internal static void Render()
        {
            if (s_Asset == null) return;
            List<Camera> cameras = new List<Camera>();
            foreach (Object o in Object.FindObjectsOfType(typeof(Camera)))
                if (((Camera)o).isActiveAndEnabled) cameras.Add((Camera)o);
            cameras.Sort((a, b) => a.depth.CompareTo(b.depth));
            foreach (Camera camera in cameras)
            {
                RenderingData data = new RenderingData { cameraData = new CameraData { camera = camera } };
                ScriptableRenderer renderer = new ScriptableRenderer();
                foreach (ScriptableRendererFeature feature in s_Asset.scriptableRendererData.rendererFeatures)
                    if (feature.isActive) feature.AddRenderPasses(renderer, ref data);
                List<ScriptableRenderPass> passes = new List<ScriptableRenderPass>(renderer.m_Passes);
                // List.Sort is not stable, so passes enqueued with the same event may run in
                // either order, while URP keeps their enqueue order.
                passes.Sort((a, b) => a.renderPassEvent.CompareTo(b.renderPassEvent));
                ScriptableRenderContext context = new ScriptableRenderContext();
                foreach (ScriptableRenderPass pass in passes) pass.Execute(context, ref data);
                context.Submit();
            }
        }
    }
}
