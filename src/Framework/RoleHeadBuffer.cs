using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

public class temp_headKey
{
    public static int MainTex = Shader.PropertyToID("MainTex");
}
namespace Framework
{
    /// <summary>
    /// 所有人的Shader渲染(可以实现所有人身上有某个光，任何人接触到发光物体都会发光)
    /// 使用的条件:主角和其他人必须放在一个层中
    /// 使用的方式:使用这个脚本的shader必须使用快照宏渲染(不支持去设置层，因为摄像机远裁剪面的问题，很伤脑筋)，然后再叠加到原来的图上去
    /// </summary>
    public class RoleHeadBuffer : CSingletonLife<RoleHeadBuffer>
    {
        public CommandBuffer commandBuffer;
        public RenderTexture rtGBuffer;
        public Transform mainPlayer;
        private List<Renderer> RectComponent = new List<Renderer>();
        private Material material;
        /// <summary>
        /// Needs mainPlayer set beforehand, since its SkinnedMeshRenderer is recorded here, and
        /// needs a main camera. Steps run in order: target texture, buffer, material bound to that
        /// texture, clear, first draw, then attach to the camera.
        /// </summary>
        public void InitRoleHead(string shaderName)
        {
            // Sized to the screen at call time, with no depth bits (the 0).
            rtGBuffer = RenderTexture.GetTemporary(Screen.width, Screen.height, 0);
            commandBuffer = new CommandBuffer();
            commandBuffer.name = Main.Major.GetInstanceID().ToString();
            Shader shader = Shader.Find(shaderName);
            {
                material = new Material(shader);
                material.SetTexture(temp_headKey.MainTex, rtGBuffer);
                // Draws go to the portrait texture. Clears color and depth to transparent and
                // depth 1 before any draw is recorded, so every draw added later lands on a
                // cleared target.
                commandBuffer.SetRenderTarget(rtGBuffer);
                commandBuffer.ClearRenderTarget(true, true, Color.clear, 1.0f);
                // Submesh 0 and shader pass 0; all draws in this class use the same pair. The player's
                // renderer is held, so each Update draws it again.
                commandBuffer.DrawRenderer(mainPlayer.GetComponent<SkinnedMeshRenderer>(), material, 0, 0);
                RectComponent.Add(mainPlayer.GetComponent<SkinnedMeshRenderer>());
            }
            // Must use the same camera event as RemoveCommandBuffer in OnRealse, or the removal
            // there would not find this buffer.
            Camera.main.AddCommandBuffer(CameraEvent.BeforeImageEffects, commandBuffer);
        }
        /// <summary>
        /// Syncs RectComponent with the given renderers: drops entries no longer present, then
        /// appends new ones and records a draw for each. An empty array means every
        /// SkinnedMeshRenderer under the main camera's transform.
        /// </summary>
        public void UpdateTargetRenderers(SkinnedMeshRenderer[] skRenderers)
        {
            {
                if (skRenderers.Length == 0)
                    skRenderers = Camera.main.transform.GetComponentsInChildren<SkinnedMeshRenderer>();
                int len = RectComponent.Count;
                for (int i = 0; i < len; i++)
                {
                    Renderer ren = RectComponent[i];
                    bool isa = false;
                    for (int j = 0; j < skRenderers.Length; j++)
                    {
                        SkinnedMeshRenderer sk = skRenderers[j];
                        // Matching is by instance ID, so only the same renderer object counts as
                        // present.
                        if (sk.GetInstanceID() == ren.GetInstanceID())
                        {
                            isa = true;
                        }
                    }

                    if (isa == false)
                    {
                        RectComponent.RemoveAt(i);
                        len = RectComponent.Count;
                        // After a removal the scan restarts from index 0, so no entry is skipped
                        // when RemoveAt shifts the rest. Example: list [A, B, C], input [C]: A
                        // goes, the scan restarts, B goes, C stays.
                        i = -1;
                    }
                }
            }
            for (int i = 0; i < skRenderers.Length; i++)
            {
                SkinnedMeshRenderer skAno = skRenderers[i];
                int _instanceID = skAno.GetInstanceID();
                {
                    // Because of this lookup a renderer is held once and drawn once, even if it
                    // appears twice in the input.
                    Renderer hasRec = RectComponent.Find((Renderer a) => a.GetInstanceID() == _instanceID);
                    if (hasRec == null)
                    {
                        RectComponent.Add(skAno);
                        commandBuffer.DrawRenderer(skAno, material, 0, 0);
                    }

                }
            }
        }



        /// <summary>
        /// Re-records the buffer: the cleared portrait texture, then the main camera's current
        /// view and projection and a draw for each held renderer. Destroyed renderers compare
        /// equal to null and are skipped.
        /// </summary>
        public void UpdateTargetViewMatrix()
        {
            commandBuffer.Clear();
            commandBuffer.SetRenderTarget(rtGBuffer);
            commandBuffer.ClearRenderTarget(true, true, Color.clear, 1.0f);
            for (int i = 0; i < RectComponent.Count; i++)
            {
                if (RectComponent[i] == null) continue;
                commandBuffer.SetViewProjectionMatrices(Camera.main.worldToCameraMatrix, Camera.main.projectionMatrix);
                commandBuffer.DrawRenderer(RectComponent[i], material, 0, 0);
            }
        }

        public void Update()
        {
            UpdateTargetViewMatrix();
        }

        /// <summary>
        /// The buffer is taken off the camera before it is disposed, and the portrait texture goes
        /// back to the pool. The null check makes a second call skip that part, and RectComponent
        /// ends empty, so Update records nothing until renderers are added again.
        /// </summary>
        public void OnRealse()
        {
            for (int i = 0; i < RectComponent.Count; i++)
            {
                if (RectComponent[i] == null) continue;
                RectComponent[i].material.shader = RectComponent[i].material.shader;
            }
            if (commandBuffer != null)
            {
                Camera.main.RemoveCommandBuffer(CameraEvent.BeforeImageEffects, commandBuffer);
                commandBuffer.ClearRenderTarget(true, true, Color.clear, 1.0f);
                commandBuffer.Clear();
                commandBuffer.Dispose();
                commandBuffer = null;
                RenderTexture.ReleaseTemporary(rtGBuffer);
            }
            RectComponent.Clear();
        }



    }
}
