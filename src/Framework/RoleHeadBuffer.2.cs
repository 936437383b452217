/*
 * Renders the main player's skinned meshes into a 256x256 temporary render texture. It uses a
 * camera placed relative to the player and a command buffer that is executed immediately. The
 * lazily created singleton allocates the texture and a fixed projection in its constructor.
 * InitRoleHead finds the player and its renderers. Update rebuilds the view when the player's
 * position, rotation or spine height changes, and re-records and runs the buffer only after a view
 * or renderer change. OnRealse drops the player, renderers and buffer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

namespace Framework
{
    public class RoleHeadBuffer
    {
        private static RoleHeadBuffer _Instance;
        public static RoleHeadBuffer Instance
        {
            get
            {
                if(_Instance == null)
                {
                    _Instance = new RoleHeadBuffer();
                }
                return _Instance;
            }
        }

        public CommandBuffer commandBuffer;
        private string profilerTag = "RoleHeadRender";
        /// <summary>
        /// This is the look direction in the player's yaw frame; GetYRotateMatrix turns it by the
        /// player's heading.
        /// </summary>
        private Vector3 viewToCamera = new Vector3(1, 0.5f, 1);
        /// <summary>
        /// This is the camera position in the player's local space, mapped to world space with the
        /// player's full transform.
        /// </summary>
        private Vector3 playerToCamera = new Vector3(0.5f, 1.65f, 0.5f);
        private int separateTo = 4;
        [HideInInspector]
        public RenderTexture rtGBuffer;
        private RenderTargetIdentifier rtGBufferID;
        private Vector3 up = Vector3.up;
        private int renderWidth = 256;
        private int renderHeight = 256;

        public Transform mainPlayer;
        private SkinnedMeshRenderer[] targetRenders;
        private Vector3 cameraPos;
        private Vector3 viewTo;
        private Matrix4x4 viewMatrix;
        private bool updatePos = false;
        private bool updateRenders = false;
        private Matrix4x4 projectorMatrix;
        private Vector3 tempPlayerPos = Vector3.zero;
        private Vector3 tempPlayerEulerAngles = Vector3.zero;
        private Transform bodyTrans;
        private float tempBodyTransY = 0;

        private List<RenderHeadData> renderList = new List<RenderHeadData>();

        public RoleHeadBuffer()
        {
            rtGBuffer = RenderTexture.GetTemporary(renderWidth, renderHeight, 1);
            rtGBufferID = rtGBuffer;
            projectorMatrix = GetProjectMatrix();
        }
        public void InitRoleHead(string playName)
        {
            // An already set mainPlayer is kept, and playName is then ignored.
            if (mainPlayer == null)
            {
                // If no object exists at this path, the method returns and Update stays idle.
                GameObject playerObj = GameObject.Find(string.Format("RoleManager/{0}/Model", playName));
                if (!playerObj) return;
                mainPlayer = playerObj.transform;
                if (!mainPlayer) return;
            }
            var skinnedMeshes = mainPlayer.GetComponentsInChildren<SkinnedMeshRenderer>();
            if(skinnedMeshes != null)
            {
                UpdateTargetRenderers(skinnedMeshes);
            }

            // This spine transform's height is watched by Update, so a body bobbing in place also
            // refreshes the view.
            bodyTrans = mainPlayer.FindByName("BodyspineParent");
        }
        public void UpdateTargetRenderers(SkinnedMeshRenderer[] skinMeshes)
        {
            targetRenders = skinMeshes;
            updateRenders = true;
        }
        public void UpdateTargetViewMatrix()
        {
            // The camera sits 1.65 up and 0.5 along local x and z, and moves, turns and scales
            // with the player.
            cameraPos = mainPlayer.localToWorldMatrix.MultiplyPoint(playerToCamera);
            // Only yaw turns the look direction, so the player's pitch or roll never tilts this
            // view.
            viewTo = GetYRotateMatrix().MultiplyPoint(viewToCamera);
            // These snapshots are what Update compares against to detect movement.
            tempPlayerPos = mainPlayer.position;
            tempPlayerEulerAngles = mainPlayer.eulerAngles;
            tempBodyTransY = bodyTrans.position.y;
            viewMatrix = GetViewMatrix();
            updatePos = true;
        }
        public void Update()
        {
            if (mainPlayer == null || targetRenders == null) return;
            // Any change since the last snapshot in position, rotation or spine height rebuilds
            // the view.
            if (mainPlayer.position != tempPlayerPos || mainPlayer.eulerAngles != tempPlayerEulerAngles || bodyTrans.position.y != tempBodyTransY)
            {
                UpdateTargetViewMatrix();
            }
            // Both flags are cleared before recording, so the next frame records only after a
            // fresh change.
            if (!updateRenders && !updatePos) return;
            updateRenders = false;
            updatePos = false;

            // Once obtained from the pool, the buffer is reused and cleared before each recording.
            if (commandBuffer != null)
            {
                commandBuffer.Clear();
            }
            else
            {
                commandBuffer = CommandBufferPool.Get(profilerTag);
            }

            commandBuffer.SetRenderTarget(rtGBufferID);
            // Clears depth and color to transparent, so pixels the meshes don't cover stay
            // see-through.
            commandBuffer.ClearRenderTarget(true, true, Color.clear, 1);
            commandBuffer.SetViewMatrix(viewMatrix);
            commandBuffer.SetProjectionMatrix(projectorMatrix);
            commandBuffer.SetViewport(new Rect(0, 0, renderWidth, renderHeight));

            renderList.Clear();
            // Each renderer contributes one draw entry per material, so a mesh with an outline
            // slot is drawn once for each slot.
            for (int i = 0; i < targetRenders.Length; i++)
            {
                for (int j = 0; j < targetRenders[i].materials.Length; j++)
                {
                    RenderHeadData data = new RenderHeadData(targetRenders[i], targetRenders[i].materials[j]);
                    renderList.Add(data);
                }
            }
            // Lower render queues draw first, for example 2000 before 3000. List.Sort isn't
            // stable, so entries with equal queues may swap order.
            renderList.Sort(SortByRenderQueue);

            for (int i = 0; i < renderList.Count; i++)
            {
                commandBuffer.DrawRenderer(renderList[i].skinnedMesh, renderList[i].material);
            }

            // The buffer runs right away instead of being attached to a camera.
            Graphics.ExecuteCommandBuffer(commandBuffer);
        }
        private int SortByRenderQueue(RenderHeadData lhs,RenderHeadData rhs)
        {
            return lhs.material.renderQueue.CompareTo(rhs.material.renderQueue);
        }

        /// <summary>
        /// Afterwards Update does nothing until a player and renderers are set again, and it then
        /// takes a new buffer from the pool.
        /// </summary>
        public void OnRealse()
        {
            mainPlayer = null;
            targetRenders = null;
            if (commandBuffer != null)
            {
                commandBuffer.Clear();
                commandBuffer.Release();
                commandBuffer = null;
            }
        }

        /// <summary>
        /// Builds a look-at matrix whose rows are right, up and front. Each row is offset by minus
        /// its dot product with cameraPos. viewTo always keeps a horizontal part, so the cross
        /// product with up never collapses to zero.
        /// </summary>
        private Matrix4x4 GetViewMatrix()
        {
            Matrix4x4 viewMatrix = new Matrix4x4();
            Vector3 front = viewTo.normalized;
            Vector3 right = Vector3.Cross(front, up).normalized;
            Vector3 top = Vector3.Cross(right, front).normalized;
            viewMatrix.m00 = right.x; viewMatrix.m01 = right.y; viewMatrix.m02 = right.z; viewMatrix.m03 = -Vector3.Dot(right, cameraPos);
            viewMatrix.m10 = top.x; viewMatrix.m11 = top.y; viewMatrix.m12 = top.z; viewMatrix.m13 = -Vector3.Dot(top, cameraPos);
            viewMatrix.m20 = front.x; viewMatrix.m21 = front.y; viewMatrix.m22 = front.z; viewMatrix.m23 = -Vector3.Dot(front, cameraPos);
            viewMatrix.m30 = viewMatrix.m31 = viewMatrix.m32 = 0; viewMatrix.m33 = 1;

            return viewMatrix;
        }
        /// <summary>
        /// Rotates about y by the player's yaw. For example, yaw 90 maps (1, 0.5, 1) to (1, 0.5,
        /// -1).
        /// </summary>
        private Matrix4x4 GetYRotateMatrix()
        {
            Matrix4x4 m = new Matrix4x4();
            float radian = mainPlayer.eulerAngles.y * Mathf.Deg2Rad;
            m.m00 = Mathf.Cos(radian);
            m.m01 = 0;
            m.m02 = Mathf.Sin(radian);
            m.m03 = 0;

            m.m10 = 0;
            m.m11 = 1;
            m.m12 = 0;
            m.m13 = 0;

            m.m20 = -Mathf.Sin(radian);
            m.m21 = 0;
            m.m22 = Mathf.Cos(radian);
            m.m23 = 0;

            m.m30 = m.m31 = m.m32 = 0;
            m.m33 = 1;
            return m;
        }
        /// <summary>
        /// The values are constant, so changing renderWidth or renderHeight doesn't alter this
        /// projection.
        /// </summary>
        private Matrix4x4 GetProjectMatrix()
        {
            Matrix4x4 projectMatrix = new Matrix4x4();
            projectMatrix.m00 = 1.727090f; projectMatrix.m10 = 0; projectMatrix.m20 = 0; projectMatrix.m30 = 0;
            projectMatrix.m01 = 0; projectMatrix.m11 = 1.73205f; projectMatrix.m21 = 0; projectMatrix.m31 = 0;
            projectMatrix.m02 = 0; projectMatrix.m12 = 0; projectMatrix.m22 = -1.000600f; projectMatrix.m23 = -0.600180f;
            projectMatrix.m03 = 0; projectMatrix.m13 = 0; projectMatrix.m32 = -1; projectMatrix.m33 = 0;
            return projectMatrix;
        }
    }
}
