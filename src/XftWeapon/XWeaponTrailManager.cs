/*
 * Batches weapon trails into shared native buffers. Add and Remove only queue changes. Update
 * applies the queues, then schedules a transform job that copies each trail's two points into
 * m_PointPositions. A parallel job then advances each trail's frame history and builds its ribbon
 * vertices and UVs. LateUpdate waits for both jobs, uploads each trail's slice into its own mesh
 * and draws it. All buffers follow m_Renderers' slot order: trail i owns datas[i], points 2i and
 * 2i+1, frames from i*maxFrame, and vertices and UVs from i*maxGranularity*3.
 */
using System.Collections.Generic;
using Unity.Collections;
using Unity.Collections.LowLevel.Unsafe;
using Unity.Jobs;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.Jobs;

namespace XftWeapon
{
    /// <summary>
    /// 武器拖尾
    /// </summary>
    public class XWeaponTrailManager : Framework.MonoSingleton<XWeaponTrailManager>
    {
        /// <summary>
        /// 每个拖尾最大的帧数
        /// </summary>
        public static int maxFrame = 16;
        /// <summary>
        /// 每个拖尾最大细分度
        /// </summary>
        public static int maxGranularity = 60;
        /// <summary>
        ///  增加数据的数量(随着拖尾增多增加一定的数量，减少内存申请的次数)
        /// </summary>
        public static int increaseCount = 16;
        /// <summary>
        /// 要改变的数据
        /// </summary>
        private List<XWeaponTrail> m_XWeaponTrailToAdd = new List<XWeaponTrail>();
        /// <summary>
        /// 要移除得数据下标
        /// </summary>
        private List<int> m_XWeaponTrailToRemove = new List<int>();
        /// <summary>
        /// 所有渲染器
        /// </summary>
        private List<XWeaponTrainlRenderer> m_Renderers = new List<XWeaponTrainlRenderer>();
        /// <summary>
        /// 所有拖尾数据
        /// </summary>
        private NativeArray<XWeaponTrailData> m_Datas;
        /// <summary>
        /// 拖尾位置
        /// </summary>
        private NativeArray<float3> m_PointPositions;
        /// <summary>
        /// 拖尾points
        /// </summary>
        private TransformAccessArray m_Points;
        /// <summary>
        /// 帧数据
        /// </summary>
        private NativeArray<FrameData> m_Frames;
        /// <summary>
        /// 所有顶点数据
        /// </summary>
        private NativeArray<float3> m_Vertices;
        /// <summary>
        /// 所有uv数据
        /// </summary>
        private NativeArray<float2> m_UVs;
        /// <summary>
        /// Job句柄
        /// </summary>
        private JobHandle m_Job;
        /// <summary>
        /// Job是否完成
        /// </summary>
        private bool m_JobCompleted = true;

        /// <summary>
        /// Unity回调OnEnable
        /// </summary>
        private void OnEnable()
        {
            // Zero-length persistent buffers give DoAdd something to grow from, and give OnDisable
            // valid arrays to dispose even if no trail was ever added.
            m_Datas = new NativeArray<XWeaponTrailData>(0, Allocator.Persistent);
            m_PointPositions = new NativeArray<float3>(0, Allocator.Persistent);
            m_Points = new TransformAccessArray(0);
            m_Frames = new NativeArray<FrameData>(0, Allocator.Persistent);
            m_Vertices = new NativeArray<float3>(0, Allocator.Persistent);
            m_UVs = new NativeArray<float2>(0, Allocator.Persistent);
        }

        /// <summary>
        /// Unity回调OnDisable
        /// </summary>
        private void OnDisable()
        {
            // The scheduled jobs still use these buffers, so they must finish before any of them
            // is disposed below.
            m_Job.Complete();
            for (int i = 0; i < m_Renderers.Count; i++)
            {
                var trailRenderer = m_Renderers[i];
                trailRenderer.Destroy();
                // Trails that still hold a slot get index -1 and go back on the add queue, so
                // after a later OnEnable the next UpdateData rebuilds them in fresh buffers;
                // trails already removed keep -1 and are dropped.
                if (trailRenderer.weaponTrail.index != -1)
                {
                    trailRenderer.weaponTrail.index = -1;
                    m_XWeaponTrailToAdd.Add(trailRenderer.weaponTrail);
                }
            }
            m_Renderers.Clear();
            // Queued removal indices point into the buffers being disposed, so they are discarded,
            // while queued adds are kept.
            m_XWeaponTrailToRemove.Clear();
            m_Datas.Dispose();
            m_PointPositions.Dispose();
            m_Points.Dispose();
            m_Frames.Dispose();
            m_Vertices.Dispose();
            m_UVs.Dispose();
        }

        /// <summary>
        /// 增加一个拖尾
        /// </summary>
        /// <param name="weaponTrail"></param>
        public void Add(XWeaponTrail weaponTrail)
        {
            // Only queues the trail; its slot and index are assigned when the next Update runs
            // UpdateData.
            m_XWeaponTrailToAdd.Add(weaponTrail);
        }

        /// <summary>
        /// 移除拖尾
        /// </summary>
        /// <param name="weaponTrail"></param>
        public void Remove(XWeaponTrail weaponTrail)
        {
            int index = weaponTrail.index;
            // Index -1 means the trail has no slot yet or was already removed; removing it from
            // the add queue covers the first case and does nothing for a repeated Remove.
            if (index == -1)
            {
                m_XWeaponTrailToAdd.Remove(weaponTrail);
            }
            else
            {
                // The slot is freed later in UpdateData; clearing the index now makes StopSmoothly
                // and SetColor ignore this trail meanwhile.
                m_XWeaponTrailToRemove.Add(index);
                weaponTrail.index = -1;
            }
        }

        /// <summary>
        /// 平滑停止拖尾
        /// </summary>
        /// <param name="index"></param>
        /// <param name="fadeTime"></param>
        /// <param name="colorProperty"></param>
        /// <param name="startFadingAlpha"></param>
        public void StopSmoothly(int index, float fadeTime, string colorProperty, float startFadingAlpha)
        {
            // index is the trail's slot in m_Renderers; -1 marks a trail without a slot and is
            // ignored.
            if (index == -1)
                return;
            m_Renderers[index].StopSmoothly(fadeTime, colorProperty, startFadingAlpha);
        }

        /// <summary>
        /// 设置颜色
        /// </summary>
        /// <param name="index"></param>
        /// <param name="color"></param>
        public void SetColor(int index, Color color)
        {
            // Same guard as StopSmoothly: -1 means there is no renderer to update.
            if (index == -1)
                return;
            m_Renderers[index].SetColor(color);
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        private void UpdateData()
        {
            //添加
            if (m_XWeaponTrailToAdd.Count > 0)
            {
                // Adds run first because they append at the end, so the slot numbers queued for
                // removal still refer to the same trails.
                for (int i = 0; i < m_XWeaponTrailToAdd.Count; i++)
                {
                    DoAdd(m_XWeaponTrailToAdd[i]);
                }

                m_XWeaponTrailToAdd.Clear();
            }

            //移除
            if (m_XWeaponTrailToRemove.Count > 0)
            {
                // Removals go from the highest slot to the lowest because each swap-back moves the
                // last trail down. Example: with 4 trails and slots {1, 3} queued, removing 3
                // first drops the last one, then removing 1 moves trail 2 into slot 1. In
                // ascending order, trail 3 would be moved into slot 1 and slot 3 would then be out
                // of range.
                m_XWeaponTrailToRemove.Sort();
                for (int i = m_XWeaponTrailToRemove.Count - 1; i >= 0; i--)
                    DoRemove(m_XWeaponTrailToRemove[i]);
                m_XWeaponTrailToRemove.Clear();
            }

            //同步拖尾渐隐时间
            for (int i = 0; i < m_Renderers.Count; i++)
            {
                // The renderer's fade value, advanced in Render during LateUpdate, is copied into
                // the job data here because the vertex job cannot read the managed renderers.
                var data = m_Datas[i];
                data.fadeT = m_Renderers[i].fadeT;
                m_Datas[i] = data;
            }
        }

        private void DoAdd(XWeaponTrail weaponTrail)
        {
            // The new trail takes the next free slot, so its index matches its position in
            // m_Renderers and in every native buffer.
            int index = m_Renderers.Count;
            weaponTrail.index = index;
            m_Renderers.Add(new XWeaponTrainlRenderer(weaponTrail));
            //数据长度经常被修改，频繁申请内存，我们就自己扩充好
            int newLength = index + 1;
            //扩充数据大小
            if (m_Datas.Length < newLength)
            {
                // Buffers grow by increaseCount trails at a time, each sized by its per-trail
                // stride. Example: adding the 17th trail (index 16) to buffers sized for 16 grows
                // them to 32 trails: 64 points, 32*16 = 512 frames, and 32*60*3 = 5760 vertices
                // and UVs. The strides read the static maxFrame and maxGranularity, so changing
                // those after trails exist would misalign the slices.
                var newCount = m_Datas.Length + increaseCount;
                Framework.NativeArrayEx.Resize(ref m_Datas, newCount, Allocator.Persistent);
                Framework.NativeArrayEx.Resize(ref m_PointPositions, newCount * 2, Allocator.Persistent);
                Framework.NativeArrayEx.Resize(ref m_Frames, newCount * maxFrame, Allocator.Persistent);
                Framework.NativeArrayEx.Resize(ref m_Vertices, newCount * maxGranularity * 3, Allocator.Persistent);
                Framework.NativeArrayEx.Resize(ref m_UVs, newCount * maxGranularity * 3, Allocator.Persistent);
            }

            //赋初值
            float3 start = weaponTrail.PointStart.position;
            float3 end = weaponTrail.PointEnd.position;
            // The trail width is fixed at the distance between the two points at the moment the
            // trail is added.
            var data = new XWeaponTrailData(weaponTrail, math.distance(start, end));
            m_Datas[index] = data;
            //赋初值
            var i = index * maxFrame;
            // Only the frames this trail uses are filled, all with its current pose, so its
            // history starts with zero length.
            var count = i + data.maxFrame;
            for (; i < count; i++)
            {
                m_Frames[i] = new FrameData(start, end);
            }

            //加入Transform
            m_Points.Add(weaponTrail.PointStart);
            m_Points.Add(weaponTrail.PointEnd);
        }

        private void DoRemove(int index)
        {
            int maxCount = m_Renderers.Count;
            // Destroying releases the renderer's material copy and returns its mesh to the pool
            // before the slot is overwritten.
            m_Renderers[index].Destroy();
            m_Renderers.RemoveAtSwapBack(index);
            // After the swap, the former last renderer sits at index and its trail must be given
            // its new slot; if the removed trail was last, nothing moved.
            if (index != maxCount - 1)
            {
                m_Renderers[index].weaponTrail.index = index;
            }

            // When the helper returns true, the last trail's frame history is copied into the
            // freed slice, using the maxFrame of the data now at index, so the moved trail keeps
            // its history. Vertices and point positions are not moved because the jobs rewrite
            // them on every update.
            if (Framework.NativeArrayEx.RemoveAtSwapBack(m_Datas, index, maxCount))
            {
                NativeArray<FrameData>.Copy(m_Frames, maxFrame * (maxCount - 1), m_Frames, maxFrame * index, m_Datas[index].maxFrame);
            }

            // The end point is removed before the start point. Removing 2i+1 first pulls the last
            // trail's end point into it, then removing 2i pulls that trail's start point in, which
            // keeps the start/end pairing. The reverse order would swap the moved trail's two
            // ends.
            m_Points.RemoveAtSwapBack(index * 2 + 1);
            m_Points.RemoveAtSwapBack(index * 2);
        }

        /// <summary>
        /// Unity回调Update
        /// </summary>
        public void Update()
        {
            // Work scheduled by an earlier Update that LateUpdate has not yet completed still owns
            // the buffers, so nothing is changed or scheduled this frame.
            if (!m_JobCompleted)
            {
                return;
            }

            // Queued adds and removals resize and reorder the buffers, and that must happen before
            // any job receives them.
            UpdateData();

            if (m_Renderers.Count == 0)
            {
                return;
            }

            var updateDataJob = new UpdateDataJob
            {
                pointPositions = m_PointPositions
            };
            // The job runs once per transform in m_Points, so it writes 2*count positions in the
            // same start/end order.
            var updateDataJobHandle = updateDataJob.Schedule(m_Points);

            var updateVerticesJob = new UpdateVerticesJob()
            {
                maxFrame = maxFrame,
                maxGranularity = maxGranularity,
                datas = m_Datas,
                pointPositions = m_PointPositions,
                frames = m_Frames,
                vertices = m_Vertices,
                uvs = m_UVs
            };
            // With batch size 1, each trail is a separate work item that writes only its own frame
            // and vertex slices. The dependency makes sure all point positions are written before
            // any vertices are built.
            m_Job = updateVerticesJob.Schedule(m_Renderers.Count, 1, updateDataJobHandle);
            m_JobCompleted = false;
        }

        /// <summary>
        /// Unity回调LateUpdate
        /// </summary>
        public void LateUpdate()
        {
            // Completes the work scheduled in Update; when nothing was scheduled, the default
            // handle has no work to wait for.
            m_Job.Complete();
            m_JobCompleted = true;
            for (int i = 0; i < m_Renderers.Count; ++i)
            {
                // Each renderer uploads its own slice: granularity*3 vertices starting at
                // i*maxGranularity*3.
                m_Renderers[i].UpdateMesh(ref m_Vertices, ref m_UVs, i * maxGranularity * 3, m_Datas[i].granularity);
            }

            // Render runs only after every mesh is updated, and it also advances the fade, whose
            // value UpdateData passes on to the next job.
            for (int i = 0; i < m_Renderers.Count; ++i)
            {
                m_Renderers[i].Render();
            }
        }

        /// <summary>
        /// 拖尾渲染器
        /// </summary>
        private class XWeaponTrainlRenderer
        {
            /// <summary>
            /// The trail this renderer draws; its index is kept equal to this renderer's slot.
            /// </summary>
            public XWeaponTrail weaponTrail;
            public Material material;
            public Mesh mesh;

            public int layer;

            /// <summary>
            /// Fade state set by StopSmoothly: elapsed seconds, duration, the color property to
            /// fade and its starting alpha.
            /// </summary>
            public float fadeElapsedime;
            public bool isFading;
            public float fadeTime;
            public int colorPropertyID;
            public float startFadingAlpha;
            /// <summary>
            /// Stays 1 while not fading, then falls linearly; the vertex job multiplies the sampled
            /// trail length by it.
            /// </summary>
            public float fadeT;

            public XWeaponTrainlRenderer(XWeaponTrail weaponTrail)
            {
                this.weaponTrail = weaponTrail;
                // Each renderer gets its own copy, so fading and SetColor change only this trail,
                // and Destroy can remove it without touching the source material.
                material = new Material(weaponTrail.MyMaterial);
                mesh = null;

                layer = weaponTrail.gameObject.layer;

                fadeElapsedime = 0;
                isFading = false;
                fadeTime = 1f;
                colorPropertyID = 0;
                startFadingAlpha = 0f;

                fadeT = 1f;
            }

            public void UpdateMesh(ref NativeArray<float3> vertices, ref NativeArray<float2> uvs, int start,
                int granularity)
            {
                // The mesh is created on the first upload, reusing a pooled mesh if one is
                // available.
                bool isCreate = (mesh == null);
                if (isCreate)
                {
                    mesh = AllocMesh();
                    mesh.hideFlags = HideFlags.DontSave;
                }

                var count = granularity * 3;
                if (mesh.vertexCount != count)
                {
                    mesh.Clear();
                }

                mesh.SetVertices(vertices, start, count);
                mesh.SetUVs(0, uvs, start, count);
                // Colors come from one shared static buffer filled with the trail's color, and
                // only its first count entries are used.
                mesh.SetColors(GetColors(weaponTrail.MyColor), 0, count);

                if (isCreate)
                {
                    // Indices are set only when the mesh is created: granularity-1 segments with
                    // 12 indices each. Example: granularity 10 uses the first 108 entries of the
                    // shared table.
                    var indexCount = (granularity - 1) * 12;
                    mesh.SetIndices(GetIndices(), 0, indexCount, MeshTopology.Triangles, 0, false);
                }

                mesh.RecalculateBounds();
            }

            /// <summary>
            /// Shared by all renderers: the index table is built for maxGranularity and each mesh
            /// uses a prefix of it, and the color buffer is refilled whenever a different color is
            /// requested.
            /// </summary>
            static int[] m_Indices;
            private static Color[] m_Colors;

            private static int[] GetIndices()
            {
                if (m_Indices == null)
                {
                    // Segment i joins vertex row i (v0) to row i+1 (v1), and each row holds three
                    // vertices: one edge, the centre and the other edge. The 12 indices form two
                    // quads of two triangles each, one between the first and centre columns and
                    // one between the centre and last columns.
                    m_Indices = new int[(maxGranularity - 1) * 12];
                    for (var i = 0; i < maxGranularity - 1; ++i)
                    {
                        var v0 = i * 3;
                        var v1 = (i + 1) * 3;

                        var i0 = i * 12;
                        m_Indices[i0 + 0] = v1 + 0;
                        m_Indices[i0 + 1] = v1 + 1;
                        m_Indices[i0 + 2] = v0 + 0;
                        m_Indices[i0 + 3] = v1 + 1;
                        m_Indices[i0 + 4] = v0 + 1;
                        m_Indices[i0 + 5] = v0 + 0;
                        m_Indices[i0 + 6] = v1 + 1;
                        m_Indices[i0 + 7] = v1 + 2;
                        m_Indices[i0 + 8] = v0 + 1;
                        m_Indices[i0 + 9] = v1 + 2;
                        m_Indices[i0 + 10] = v0 + 2;
                        m_Indices[i0 + 11] = v0 + 1;
                    }
                }

                return m_Indices;
            }

            private static Color[] GetColors(Color color)
            {
                // The array is allocated once with maxGranularity*3 entries and refilled only when
                // its first entry differs from the requested color, so trails with the same color
                // skip the loop.
                if (m_Colors == null)
                {
                    m_Colors = new Color[maxGranularity * 3];
                }

                if (m_Colors[0] != color)
                {
                    for (var i = 0; i < m_Colors.Length; ++i)
                        m_Colors[i] = color;
                }

                return m_Colors;
            }

            public void Render()
            {
                UpdateFade();
                // The vertices are already in world space, so the mesh is drawn with the identity
                // matrix, on the trail object's layer.
                Graphics.DrawMesh(mesh, Matrix4x4.identity, material, layer);
            }

            public void Destroy()
            {
                UnityEngine.Object.Destroy(material);
                // The mesh goes back to the pool instead of being destroyed, so a later renderer
                // can take it through AllocMesh.
                RecycleMesh(mesh);
            }

            private void UpdateFade()
            {
                if (!isFading)
                    return;
                // Example: with fadeTime 0.5 and 0.25 seconds elapsed, fadeT is 0.5, so the alpha
                // is half of startFadingAlpha and the next job builds vertices over half the trail
                // length.
                fadeElapsedime += Time.deltaTime;
                float t = fadeElapsedime / fadeTime;
                fadeT = 1.0f - t;

                if (fadeT < 0f)
                    weaponTrail.Deactivate();

                if (material != null && colorPropertyID != 0)
                {
                    // Alpha scales down linearly from startFadingAlpha. Once fadeT is negative it
                    // stays at 0, while the trail is deactivated.
                    float alpha = fadeT < 0f ? 0f : startFadingAlpha * fadeT;
                    SetAlpha(alpha);
                }
            }

            public void SetAlpha(float alpha)
            {
                // Keeps the material's current RGB for this property and replaces only the alpha.
                var color = material.GetColor(colorPropertyID);
                color.a = alpha;
                SetColor(color);
            }

            public void SetColor(Color color)
            {
                material?.SetColor(colorPropertyID, color);
            }

            public void StopSmoothly(float fadeTime, string colorProperty, float startFadingAlpha)
            {
                // Only records the fade; UpdateFade advances it on each Render.
                isFading = true;
                this.fadeTime = fadeTime;
                this.colorPropertyID = Shader.PropertyToID(colorProperty);
                this.startFadingAlpha = startFadingAlpha;
            }

            /// <summary>
            /// Shared pool of meshes returned by Destroy; AllocMesh takes from it before creating a
            /// new mesh.
            /// </summary>
            private static Stack<Mesh> m_MeshPool = new Stack<Mesh>();

            private static Mesh AllocMesh()
            {
                if (m_MeshPool.Count > 0)
                    return m_MeshPool.Pop();

                return new Mesh {hideFlags = HideFlags.DontSave};
            }

            private static void RecycleMesh(Mesh mesh)
            {
                // Unity's object test fails for null and for already destroyed meshes, so neither
                // enters the pool.
                if (mesh)
                    m_MeshPool.Push(mesh);
            }
        }

        /// <summary>
        /// 拖尾数据
        /// </summary>
        private struct XWeaponTrailData
        {
            /// <summary>
            /// 最大帧
            /// </summary>
            public int maxFrame;

            /// <summary>
            /// 细分度
            /// </summary>
            public int granularity;

            /// <summary>
            /// 渐隐
            /// </summary>
            public float fadeT;

            /// <summary>
            /// 拖尾半径
            /// </summary>
            public float halfTrailWidth;

            /// <summary>
            /// 构造
            /// </summary>
            /// <param name="weaponTrail"></param>
            /// <param name="trailWidth"></param>
            public XWeaponTrailData(XWeaponTrail weaponTrail, float trailWidth)
            {
                // Per-trail counts are capped at the manager's strides so that a trail stays
                // within its slices of the frame and vertex buffers.
                maxFrame = Mathf.Min(weaponTrail.MaxFrame, XWeaponTrailManager.maxFrame);
                granularity = Mathf.Min(weaponTrail.Granularity, maxGranularity);
                fadeT = 1f;
                // Half the width is the length of the offset from the centre line to each edge.
                halfTrailWidth = trailWidth * 0.5f;
            }
        }

        /// <summary>
        /// 帧数据
        /// </summary>
        private struct FrameData
        {
            /// <summary>
            /// 位置
            /// </summary>
            public float3 position;

            /// <summary>
            /// 垂直切线，确定插值出来的宽度的方向
            /// </summary>
            public float3 normal;

            /// <summary>
            /// 当前帧和上一帧插值的距离
            /// </summary>
            public float distance;

            /// <summary>
            /// 初始化
            /// </summary>
            /// <param name="start"></param>
            /// <param name="end"></param>
            public FrameData(float3 start, float3 end)
            {
                // A frame stores the midpoint and the unnormalised start-to-end vector; only the
                // vector's direction matters, since the vertex job rescales it.
                position = (start + end) * 0.5f;
                normal = end - start;
                distance = 0f;
            }
        }

        /// <summary>
        /// 更新数据job
        /// </summary>
        [Unity.Burst.BurstCompile]
        private struct UpdateDataJob : IJobParallelForTransform
        {
            /// <summary>
            /// 点的位置
            /// </summary>
            public NativeArray<float3> pointPositions;

            /// <summary>
            /// 更新位置
            /// </summary>
            /// <param name="index"></param>
            /// <param name="transform"></param>
            public void Execute(int index, TransformAccess transform)
            {
                // index follows the order of m_Points, so even indices get start points and odd
                // indices get end points.
                pointPositions[index] = transform.position;
            }

            public void Execute(int index, Transform transform)
            {
                pointPositions[index] = transform.position;
            }
        }

        /// <summary>
        /// 更新顶点job
        /// </summary>
        [Unity.Burst.BurstCompile]
        private struct UpdateVerticesJob : IJobParallelFor
        {
            /// <summary>
            /// Copies of the static strides, used to locate each trail's slices.
            /// </summary>
            public int maxFrame;
            public int maxGranularity;

            /// <summary>
            /// These two are inputs only; the arrays below are written only inside the current
            /// trail's slices, so parallel work items don't overlap.
            /// </summary>
            [ReadOnly]
            public NativeArray<XWeaponTrailData> datas;

            [ReadOnly]
            public NativeArray<float3> pointPositions;

            [NativeDisableParallelForRestriction]
            public NativeArray<FrameData> frames;

            [NativeDisableParallelForRestriction]
            public NativeArray<float3> vertices;

            [NativeDisableParallelForRestriction]
            public NativeArray<float2> uvs;

            /// <summary>
            /// 步骤:
            /// 1.更新开始帧的数据
            /// 2.平移帧数据
            ///   正好和平移后下标对应的帧数据，保持一致
            /// 3.计算每帧之间的距离(后一帧减去前一帧)
            /// 4.顶点插值
            ///   根据:顶点下标和细分与最大距离(晒子)的乘积，决定取对应的帧(注意:0帧或者最后一帧)
            ///        在判断是不是最后一帧，是就不再计算或者执行
            ///        不是选择在前一帧和后一帧之间进行插值
            /// </summary>
            /// <param name="index"></param>
            public void Execute(int index)
            {
                var data = this.datas[index];
                // Slice bases for this trail: frames start at index*maxFrame, and vertices start
                // at index*maxGranularity*3 through granularityStart below.
                var startFrame = index * maxFrame;
                var start = pointPositions[index * 2];
                var end = pointPositions[index * 2 + 1];
                frames[startFrame] = new FrameData
                {
                    position = (start + end) * 0.5f,
                    normal = end - start,
                    distance = 0
                };

                // Shifts the history one slot older, copying downward from the end so that each
                // slot reads its neighbour before that neighbour is overwritten; the oldest frame
                // drops off.
                for (var frameIndex = startFrame + data.maxFrame - 1; frameIndex > startFrame; --frameIndex)
                {
                    frames[frameIndex] = frames[frameIndex - 1];
                }

                // Distances add up along the history. Example: frame centres at 0, 1 and 3 along a
                // line give distances 0, 1 and 3, so totalDistance is 3.
                for (var frameIndex = startFrame + 1; frameIndex < startFrame + data.maxFrame; ++frameIndex)
                {
                    var frame = frames[frameIndex];
                    var prevFrame = frames[frameIndex - 1];
                    frame.distance = prevFrame.distance + math.distance(frame.position, prevFrame.position);
                    frames[frameIndex] = frame;
                }

                var totalDistance = frames[startFrame + data.maxFrame - 1].distance;

                var granularityStart = index * maxGranularity;
                var granularityEnd = granularityStart + data.granularity;
                for (int granularityIndex = granularityStart;
                    granularityIndex < granularityEnd;
                    ++granularityIndex)
                {
                    // tt runs from 0 to (granularity-1)/granularity and becomes the V coordinate.
                    // fadeT below 1 shrinks the sampled length toward the newest frame, so a
                    // fading trail gets shorter.
                    var tt = (granularityIndex - granularityStart) / (float) data.granularity;
                    var t = tt * data.fadeT;

                    //根据索引选择该顶点对应的插槽距离
                    var slerpDistance = totalDistance * Mathf.Clamp01(t);
                    int frameIndex = 0;
                    // Finds the first frame at or beyond the sample distance. Example: with
                    // distances 0, 1, 3 and slerpDistance 2, the search stops at the frame with 3,
                    // giving ratio (2-1)/(3-1) = 0.5 between the frames at 1 and 3. A trail that
                    // hasn't moved has total 0, so every sample stops at the first frame with
                    // ratio 0.
                    for (frameIndex = startFrame; frameIndex < startFrame + data.maxFrame; ++frameIndex)
                    {
                        if (frames[frameIndex].distance >= slerpDistance)
                            break;
                    }

                    //第0帧不需要插值
                    var slerpRatio = 0.0f;
                    if (frameIndex != startFrame)
                    {
                        //对应距离对应的比例t
                        var prevSlerpDistance = frames[frameIndex - 1].distance;
                        slerpRatio = (slerpDistance - prevSlerpDistance) /
                                     (frames[frameIndex].distance - prevSlerpDistance);
                        // The ratio runs from the previous frame to this one, so the spline below
                        // starts at the previous frame.
                        frameIndex--;
                    }

                    //进行插值
                    //插值位置
                    var position = frames[frameIndex].position;
                    // Missing neighbours at either end of the history are replaced by the current
                    // frame, so the spline still passes through the end frames.
                    var formerPosition = frameIndex > startFrame ? frames[frameIndex - 1].position : position;
                    var nextPosition = frameIndex + 1 < startFrame + data.maxFrame
                        ? frames[frameIndex + 1].position
                        : position;
                    var skipPosition = frameIndex + 2 < startFrame + data.maxFrame
                        ? frames[frameIndex + 2].position
                        : position;
                    var position1 = CatmulRom(formerPosition, position, nextPosition, skipPosition, slerpRatio);
                    //插值垂线
                    var normal = frames[frameIndex].normal;
                    var formerNormal = frameIndex > startFrame ? frames[frameIndex - 1].normal : normal;
                    var nextNormal = frameIndex + 1 < startFrame + data.maxFrame
                        ? frames[frameIndex + 1].normal
                        : normal;
                    var skipNormal = frameIndex + 2 < startFrame + data.maxFrame
                        ? frames[frameIndex + 2].normal
                        : normal;
                    // The start-to-end vectors go through the same spline, so the ribbon turns
                    // smoothly as the two points rotate.
                    var normal1 = CatmulRom(formerNormal, normal, nextNormal, skipNormal, slerpRatio);
                    // The interpolated vector is rescaled to halfTrailWidth, so every
                    // cross-section has the width fixed when the trail was added.
                    normal1 *= data.halfTrailWidth / math.length(normal1);
                    //根据插值位置和垂线算出该细分处的三个顶点
                    var vertexIndex = granularityIndex * 3;
                    // Each sample gets three vertices (one edge, the centre and the other edge)
                    // with U values 0, 0.5 and 1 and V = tt, matching the rows that the shared
                    // index table connects.
                    vertices[vertexIndex] = position1 + normal1;
                    uvs[vertexIndex] = new float2(0f, tt);
                    vertices[vertexIndex + 1] = position1;
                    uvs[vertexIndex + 1] = new float2(0.5f, tt);
                    vertices[vertexIndex + 2] = position1 - normal1;
                    uvs[vertexIndex + 2] = new float2(1f, tt);
                }
            }

            /// <summary>
            /// 详细介绍请看https://en.wikipedia.org/wiki/Centripedal_Catmull%E2%80%93Rom_spline
            /// </summary>
            /// <param name="T0"></param>
            /// <param name="P0"></param>
            /// <param name="P1"></param>
            /// <param name="T1"></param>
            /// <param name="f"></param>
            /// <returns></returns>
            public static float3 CatmulRom(float3 T0,
                float3 P0,
                float3 P1,
                float3 T1,
                float f)
            {
                // These are the fixed weights of the uniform Catmull-Rom cubic, evaluated per axis
                // in Horner form. At f = 0 the result is P0 and at f = 1 it is P1, with T0 and T1
                // only shaping the tangents.
                float x1 = -0.5f * T0.x + 1.5f * P0.x + -1.5f * P1.x + 0.5f * T1.x;
                float x2 = 1.0f * T0.x + -2.5f * P0.x + 2.0f * P1.x + -0.5f * T1.x;
                float x3 = -0.5f * T0.x + 0.5f * P1.x;
                float x4 = 1.0f * P0.x;

                float y1 = -0.5f * T0.y + 1.5f * P0.y + -1.5f * P1.y + 0.5f * T1.y;
                float y2 = 1.0f * T0.y + -2.5f * P0.y + 2.0f * P1.y + -0.5f * T1.y;
                float y3 = -0.5f * T0.y + 0.5f * P1.y;
                float y4 = 1.0f * P0.y;

                float z1 = -0.5f * T0.z + 1.5f * P0.z + -1.5f * P1.z + 0.5f * T1.z;
                float z2 = 1.0f * T0.z + -2.5f * P0.z + 2.0f * P1.z + -0.5f * T1.z;
                float z3 = -0.5f * T0.z + 0.5f * P1.z;
                float z4 = 1.0f * P0.z;

                float x = ((x1 * f + x2) * f + x3) * f + x4;
                float y = ((y1 * f + y2) * f + y3) * f + y4;
                float z = ((z1 * f + z2) * f + z3) * f + z4;

                return new float3(x, y, z);
            }
        }
    }
}
