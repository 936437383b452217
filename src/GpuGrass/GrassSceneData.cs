/*
 * Draws instanced grass around the role through a BatchRendererGroup, keeping a 3x3 window of map
 * blocks centred on the block the role stands in. Each LateUpdate first checks whether the role
 * left the centre block. It then reassigns only the blocks that fell outside the window and
 * regenerates their per-pass instance lists. When anything changed, it removes every batch and
 * adds one batch per pass that merges all nine blocks' matrices and per-instance UV floats. The
 * role position arrives through SetRolePosition, which GrassInstance also forwards to.
 */
using System.Collections.Generic;
using Unity.Collections;
using Unity.Collections.LowLevel.Unsafe;
using Unity.Jobs;
using UnityEngine;
using UnityEngine.Rendering;
using Graphics = UnityEngine.Graphics;
using XLua;

namespace GpuGrass
{   
    /// <summary>
    /// XLua's LuaCallCSharp attribute exposes this class to Lua scripts.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class GrassSceneData : MonoBehaviour
    {
        public  GrassData GrassDataInfo;
        
        /// <summary>
        /// Nine blocks cover the 3x3 window. They are reused by Reset rather than reallocated when
        /// the role moves.
        /// </summary>
        private Block[] m_Blocks = new Block[9];
        private Vector3 m_RolePosition;
        /// <summary>
        /// Starts true so the first LateUpdate places the window without waiting for
        /// CheckShowBlock.
        /// </summary>
        private bool m_ShowBlockDirty = true;
        private Mesh m_Mesh;

        /// <summary>
        /// Kept so CheckShowBlock can test the role against one rectangle instead of recomputing
        /// block coordinates each frame.
        /// </summary>
        private Block m_CenterBlock;

        /// <summary>
        /// Ids returned by AddBatch, kept so ClearBatches can remove exactly the batches this
        /// object added.
        /// </summary>
        private List<int> m_Batches = new List<int>();
        /// <summary>
        /// Reused merge buffer that gathers one pass's instances from all nine blocks before they
        /// are copied into a batch.
        /// </summary>
        private Instances m_TempInstances = new Instances();
        
        private bool m_RenderGroupDirty;
        private BatchRendererGroup m_RendererGroup;
        private MaterialPropertyBlock m_TempPropertyBlock;
        
        public static GrassSceneData instance { get; private set; }
        private GrassData data => GrassDataInfo;
        
        /// <summary>
        /// Shared by every GrassSceneData. Setting GrassMeshLevel alone does not reload the mesh,
        /// while SetGrassMeshLevel also calls ResetGrassMesh on the live instance.
        /// </summary>
        static int m_MeshLevel = 0;
        public static int GrassMeshLevel
        {
            get
            {
                return m_MeshLevel;
            }
            set
            {
                m_MeshLevel = value;
            }
        }
        /// <summary>
        /// The setter discards its value, so only OnEnable and OnDisable change the instance.
        /// </summary>
        public static GrassSceneData Instance
        {
            get => instance;     
            set {}
        }
        
        /// <summary>
        /// These report false and null, so GrassInstance.GetCommandBuffer never receives a buffer
        /// from this class.
        /// </summary>
        public bool UseCommandBuffer
        {
            get => false;     
            set {}
        }
        public CommandBuffer m_buff
        {
            get => null;     
            set {}
        }
        
        /// <summary>
        /// Three parallel lists holding one matrix, one UV start and one UV scale per grass
        /// instance. The count comes from matrices alone, so all three must grow together.
        /// </summary>
        private class Instances
        {
            public List<Matrix4x4> matrices = new List<Matrix4x4>();
            public List<float> uvxStarts = new List<float>();
            public List<float> uvxScales = new List<float>();
            
            public int count
            {
                get
                {
                    return matrices.Count;
                }
            }

            public void Clear()
            {
                matrices.Clear();
                uvxStarts.Clear();
                uvxScales.Clear();
            }
            
            /// <summary>
            /// A null argument is ignored. This matters because a block that returned early from
            /// GenerateInstances may leave a pass slot null.
            /// </summary>
            public void Add(Instances instances)
            {
                if (instances == null) return;
                matrices.AddRange(instances.matrices);
                uvxStarts.AddRange(instances.uvxStarts);
                uvxScales.AddRange(instances.uvxScales);
                
            }
        }

        /// <summary>
        /// One map-aligned square of blockSize cells, holding a separate instance list for each
        /// pass.
        /// </summary>
        private class Block
        {
            public GrassData grassData;
            public Vector2Int coord;
            public RectInt rect;
            public Instances[] passInstances;

            public Block(GrassData grassData)
            {
                this.grassData = grassData;
                // A far-off sentinel coordinate, so a fresh block never matches a real cell in
                // FindBlock and counts as distant in FindUnusedBlock.
                coord = new Vector2Int(-100000000, -100000000);
                rect.size = grassData.blockSize;
                passInstances = new Instances[grassData.passConfigs.Length];
            }

            /// <summary>
            /// Compares world x and z against the rectangle's x and y. The edges are inclusive, so
            /// a role exactly on xMax still counts as inside.
            /// </summary>
            public bool OutOfRect(Vector3 position)
            {
                return position.x < rect.x || position.z < rect.y ||
                    position.x > rect.xMax || position.z > rect.yMax;
            }

            public void Reset(Vector2Int coord)
            {
                this.coord = coord;
                // Example: coord (2,1) with a 48x48 blockSize puts the rectangle's origin at
                // (96,48).
                rect.position = coord * grassData.blockSize;
                GenerateInstances();
            }

            /// <summary>
            /// Covers the block along diagonals running up and to the right, one diagonal after
            /// another, and emits one instance per grass run.
            /// </summary>
            private void GenerateInstances()
            {
                // 实例化要求使用 Matrix4x4 TRM4x4，所以这里需要一个 rotation。             
                Quaternion rotation = Quaternion.Euler(grassData.rotation.x, grassData.rotation.y, 0);                                    
                
                ClearInstances();

                // Only the block origin is checked. A block that starts inside the map but extends
                // past it relies on ShouldDrawGrass rejecting cells beyond the pass map.
                if (rect.position.x < 0 || rect.position.x >= grassData.mapSize.x ||
                    rect.position.y < 0 || rect.position.y >= grassData.mapSize.y)
                {
                    // 超出地图范围时不绘制草地。
                    return;
                }

                // 将草地坐标都应用到 Instance的Matrix4x4矩阵中，并且重置被呼出的UVX数据
                for (var pass = 0; pass < grassData.passConfigs.Length; pass++)
                {
                    var instances = passInstances[pass];
                    
                    if (instances == null)
                    {
                        // Created on first use per pass, then cleared and refilled on later
                        // resets.
                        passInstances[pass] = instances = new Instances();
                    }

                    // Diagonals start at the top-left cell. The start first steps down the left
                    // column.
                    Vector2Int yLoopStep = new Vector2Int(rect.x, rect.yMax - 1);
                    Vector2Int xLoopStep = new Vector2Int(0, -1);
                    
                    Vector2Int loopXSize = yLoopStep;
                    // 一个方块的数据
                    while (loopXSize.x < rect.xMax && loopXSize.y >= rect.yMin)
                    {
                        Vector2Int coord = loopXSize;
                        // Follows one diagonal by (1,1) until it leaves the block's right or top
                        // edge.
                        while (coord.x < rect.xMax && coord.y < rect.yMax)
                        {
                            // 若对应PassMap的R通道值为1，绘制草地
                            if (!grassData.ShouldDrawGrass(pass, coord.x, coord.y))
                            {
                                coord += Vector2Int.one;
                                continue;
                            }

                            // The width sets both the instance's x scale and how far along the
                            // diagonal the walk jumps.
                            int width = grassData.RandomWidth(pass, coord, rect);
                            // Instances sit at y 0, with x and z taken directly from the cell
                            // coordinate.
                            Vector3 position = new Vector3(coord.x, 0, coord.y);
                            Vector3 scale = new Vector3(width, grassData.YScale, 1);
                            
                            instances.matrices.Add(Matrix4x4.TRS(position, rotation, scale));                            
                         
                            float uvoffset = grassData.RandomUV();
                            instances.uvxStarts.Add(uvoffset);
                            // The width is stored again as the instance's UV scale, keeping it
                            // aligned with the matrix at the same index.
                            instances.uvxScales.Add(width);

                            // Jumps past the cells the wide instance already covers, so they get
                            // no instance of their own.
                            coord += Vector2Int.one * width;
                        }
                       
                        // Once the start reaches the bottom row, it moves right instead. For a
                        // 48x48 block at (0,0) the starts run (0,47) down to (0,0), then (1,0) to
                        // (47,0): 95 diagonals that visit each cell once.
                        if (loopXSize.y <= rect.y) 
                        {
                            xLoopStep.Set(1,0);
                        }
                        loopXSize += xLoopStep;
                    }
                }
            }
            
            private void ClearInstances()
            {
                foreach (var instances in passInstances)
                {
                    instances?.Clear();
                }
            }
        }
        
        

        /// <summary>
        /// Blocks need the data asset for their sizes and pass count, so nothing is built without
        /// it. ResetGrassMesh then loads the mesh for the current static level.
        /// </summary>
        private void Awake()
        {
            if (!data)
                return;

            for (int i = 0; i < m_Blocks.Length; i++)
            {
                m_Blocks[i] = new Block(data);
            }

            ResetGrassMesh();
        }

        private void OnEnable()
        {
            if (!data)
                return;

            // Must precede the first LateUpdate, because block generation calls RandomWidth, which
            // needs the summed weights.
            data.Init();
            instance = this;
            // Registers this object so GrassInstance's static calls reach it.
            GrassInstance.GrassInstanceObj = this;

            // Creates a new renderer group on every enable. The previous one is disposed in
            // OnDisable.
            m_RendererGroup = new BatchRendererGroup(this.OnPerformCulling);

        }

        private void OnDisable()
        {
            if (m_RendererGroup != null)
            {
                m_RendererGroup.Dispose();
                m_RendererGroup = null;
            }
            // The batches went with the group; the next enable adds them again.
            m_Batches.Clear();
            // Rebuilding is forced, but block contents are kept, so re-enabling restores the same
            // grass.
            m_RenderGroupDirty = true;

            if (instance == this)
            {
                instance = null;
            }
        }

        private JobHandle OnPerformCulling(
            BatchRendererGroup rendererGroup,
            BatchCullingContext cullingContext)
        {
            // Returns an empty handle and does no culling work, leaving batch visibility
            // untouched.
            return default(JobHandle);
        }
        
        private void LateUpdate()
        {
            if (!data)
                return;

            // This order matters. UpdateRenderGroup's bounds read m_CenterBlock, which
            // UpdateShowBlock sets in the same frame before the first rebuild.
            CheckShowBlock();
            UpdateShowBlock();
            UpdateRenderGroup();
        }
        
        // 角色成为玩家焦点时更新显示的小块
        private void CheckShowBlock()
        {
            // If an update is already pending, the position test is skipped.
            if (m_ShowBlockDirty)
                return;
            // 不显示或者角色超出范围时更新显示块
            if (m_CenterBlock == null || m_CenterBlock.OutOfRect(m_RolePosition))
            {
                m_ShowBlockDirty = true;
            }
        }

        private void UpdateShowBlock()
        {
            if (!m_ShowBlockDirty)
                return;
            m_ShowBlockDirty = false;
            // 计算玩家所在块坐标
            Vector2Int centerCoord = new Vector2Int(
                Mathf.FloorToInt(m_RolePosition.x / data.blockSize.x),
                Mathf.FloorToInt(m_RolePosition.z / data.blockSize.y)
            );
            // Example: a role at x 100, z -5 with 48x48 blocks gives centre (2,-1), and the window
            // spans block columns 1 to 3 and rows -2 to 0.
            Vector2Int coord = Vector2Int.zero;
            // 更新中心块和周围8个块
            for (int cX = -1; cX <= 1; cX++)
            {
                coord.x = centerCoord.x + cX;
                
                for (int cY = -1; cY <= 1; cY++)
                {
                    coord.y = centerCoord.y + cY;
                    // Only cells no block covers yet are filled, so blocks still inside the window
                    // keep their generated instances.
                    if (FindBlock(coord) == null)
                    {
                        // A cell is assigned only when missing, and nine blocks cover nine cells.
                        // So whenever one is missing, some block lies outside the window and can
                        // be taken.
                        FindUnusedBlock(centerCoord).Reset(coord);
                    }
                }
            }

            // 记录进入新块时的中心块
            // 这样判断角色是否超出中心块无需重新计算
            m_CenterBlock = FindBlock(centerCoord);
            // Any window change requires the batches to be rebuilt from the updated blocks.
            m_RenderGroupDirty = true;
        }

        private Block FindBlock(Vector2Int coord)
        {
            foreach (var block in m_Blocks)
            {
                if (block.coord == coord)
                {
                    return block;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first block more than one block away from coord on either axis, or null if
        /// all nine are within the window.
        /// </summary>
        private Block FindUnusedBlock(Vector2Int coord)
        {
            foreach (var block in m_Blocks)
            {
                Vector2Int offset = block.coord - coord;

                // 块到指定块的距离大于1时
                if (Mathf.Abs(offset.x) > 1 ||
                    Mathf.Abs(offset.y) > 1)
                {
                    return block;
                }
            }

            return null;
        }
        
        /// <summary>
        /// Rebuilds from scratch: all batches are removed and re-added, never patched.
        /// </summary>
        private void UpdateRenderGroup()
        {
            if (!m_RenderGroupDirty)
                return;
             m_RenderGroupDirty = false;
                 
                // 清空数据
                 ClearBatches();
                 if (m_TempPropertyBlock == null)
                 {
                     m_TempPropertyBlock = new MaterialPropertyBlock();
                 }

                 Bounds bounds = CalculateBounds();
                 
                 for (var pass = 0; pass < data.passConfigs.Length; pass++)
                 {
                     m_TempInstances.Clear();
                     foreach (var block in m_Blocks)
                     {
                         // Merges this pass's lists from all nine blocks, so each pass becomes a
                         // single batch.
                         m_TempInstances.Add(block.passInstances[pass]);
                     }
                 
                     int instanceCount = m_TempInstances.count;
                     // A pass with no instances anywhere in the window gets no batch.
                     if (0 == instanceCount)
                     {
                         continue;
                     }
                 
                     m_TempPropertyBlock.Clear();
                     // Per-instance float arrays use the same order as the matrices copied below,
                     // so instance i reads start i and scale i.
                     m_TempPropertyBlock.SetFloatArray(UVX_START_ID ,m_TempInstances.uvxStarts);
                     m_TempPropertyBlock.SetFloatArray(UVX_SCALE_ID, m_TempInstances.uvxScales);
                     
                     // Submesh 0 and layer 0, shadow casting off, shadows received, not static,
                     // with the shared window bounds and the merged property block.
                     var batchId = m_RendererGroup.AddBatch(   // 内部添加Instance数据。
                         m_Mesh,
                         0,
                         data.passConfigs[pass].mat,
                         0,
                         ShadowCastingMode.Off,
                         true,
                         false,
                         bounds,
                         instanceCount,
                         m_TempPropertyBlock,
                         null
                         );
                     // The batch's matrix array is filled by index from the merged list, one
                     // matrix per instance.
                     var matrixArray = m_RendererGroup.GetBatchMatrices(batchId); // 用于存储

                     for (int i = 0; i < instanceCount; i++) 
                     {
                         Matrix4x4 matrix = m_TempInstances.matrices[i];// 缓存默认的位置     
                         matrixArray[i] = matrix;   
                     }
                     
                     // 数据设置好之后，放置关联批数据。
                     m_Batches.Add(batchId);
                     
                 }
        }
         

        private void ClearBatches()
        {
            // Last first: removing a batch moves the last batch into its index.
            for (var i = m_Batches.Count - 1; i >= 0; i--)
            {
                m_RendererGroup.RemoveBatch(m_Batches[i]);
            }
            
            m_Batches.Clear();
        }
        
        /// <summary>
        /// These property names match the ones SingleGrassData sets on individual renderers.
        /// </summary>
        private static readonly int UVX_START_ID = Shader.PropertyToID("_UVXStart");
        private static readonly int UVX_SCALE_ID = Shader.PropertyToID("_UVXScal");
        
        private Bounds CalculateBounds()
        {
            Vector2Int blockSize = data.blockSize;
            // Example: centre block (2,1) with 48x48 blocks gives a centre of (120,1,72) and a
            // size of 144x2x144. The box spans y 0 to 2 over the whole window.
            float centerX = (m_CenterBlock.coord.x + 0.5f) * blockSize.x;
            float centerY = (m_CenterBlock.coord.y + 0.5f) * blockSize.y;
            float sizeX = blockSize.x * 3;
            float sizeY = blockSize.y * 3;
            
            Bounds bounds = new Bounds(new Vector3(centerX, 1, centerY), new Vector3(sizeX, 2, sizeY));
            return bounds;
        }

        public void ResetGrassMesh()
        {
            // Marking the group dirty makes the next LateUpdate rebuild every batch with this
            // mesh.
            m_Mesh = data.GetMesh(m_MeshLevel);
            m_RenderGroupDirty = true;
        }
        
        public static void SetGrassMeshLevel(int level)
        {
            // With no live instance the level is only stored, and a later Awake picks it up
            // through ResetGrassMesh.
            m_MeshLevel = level;
            instance?.ResetGrassMesh();
        }

        public void SetRolePosition(float x,float y, float z)
        {
            // Only stores the position. The next LateUpdate's CheckShowBlock reacts, and only x
            // and z affect block choice.
            m_RolePosition.Set(x,y,z);
        }
        
        public UnityEngine.Material[] GetUsingGrassMat()
        {
            return data.GetGrassMaterials();
        }
        
        
        public void Clear()
        {
            
        }
    }
}
