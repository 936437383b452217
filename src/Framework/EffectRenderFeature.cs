using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

namespace Framework
{
    /// <summary>
    /// The renderer feature that hands the instanced effect buffers to URP: each camera frame, after
    /// the transparent pass, it rebuilds the common, XiFengCi and PiLiXuanFeng command buffers from
    /// their current entries and executes them. The project's renderer asset lists it.
    /// </summary>
    public class EffectRenderFeature : ScriptableRendererFeature
    {
        class EffectRenderPass : ScriptableRenderPass
        {
            public override void Execute(ScriptableRenderContext context, ref RenderingData renderingData)
            {
                EffectCommonBuffer.Instance.CommandBufferForDrawMeshInstanced();
                EffectXiFengCiBuffer.Instance.CommandBufferForDrawMeshInstanced();
                PiLiXuanFengEffectBuffer.Instance.CommandBufferForDrawMeshInstanced();
                // A buffer with no entries is released and left null.
                if (EffectCommonBuffer.Instance.commandBuffer != null)
                    context.ExecuteCommandBuffer(EffectCommonBuffer.Instance.commandBuffer);
                if (EffectXiFengCiBuffer.Instance.commandBuffer != null)
                    context.ExecuteCommandBuffer(EffectXiFengCiBuffer.Instance.commandBuffer);
                if (PiLiXuanFengEffectBuffer.Instance.commandBuffer != null)
                    context.ExecuteCommandBuffer(PiLiXuanFengEffectBuffer.Instance.commandBuffer);
            }
        }

        EffectRenderPass m_Pass;

        public override void Create()
        {
            m_Pass = new EffectRenderPass { renderPassEvent = RenderPassEvent.AfterRenderingTransparents };
        }

        public override void AddRenderPasses(ScriptableRenderer renderer, ref RenderingData renderingData)
        {
            renderer.EnqueuePass(m_Pass);
        }
    }
}
