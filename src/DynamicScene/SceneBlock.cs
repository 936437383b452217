/*
 * Splits a map's XZ plane into a uniform grid of cells and files each scene object into the cell
 * holding its bounds center. A cell is created on the first Add that lands in it, is keyed by x *
 * m_Cols + y, and keeps a linked list of its objects. Trigger finds the detector's cell, walks
 * that cell and its neighbours inside the grid, invokes the handler on every object in them, and
 * then fires the registered completion actions. Remove and FindSceneObj compute the same key and
 * search a single cell's list by info Id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DynamicScene
{
    // 空间切分
    public class SceneBlockList<T> : ISeparate<T>
            where T : ISceneObject
    {
        // 存储单元
        protected Dictionary<uint, SceneBlock<T>> m_Nodes;

        //场景外部边界
        private Bounds m_Bounds;
        public Bounds Bounds
        {
            get { return m_Bounds; }
        }
        // 切分参数
        private float m_DeltaWidth;
        private float m_DeltaHeight;

        protected int m_Cols;
        protected int m_Rows;


        /// <summary>
        /// Offsets applied to both axes to form the 3x3 block of cells around the detector.
        /// </summary>
        private int[] _ShowBlockIndexCalcInts = new int[] { -1, 0, 1 };
        /// <summary>
        /// World X and Z of the center of cell (0, 0), which is the map offset plus half a cell.
        /// </summary>
        private float orangePosX;
        private float orangePosZ;

        private Action triggerComplete;

        private SceneObjectsMap data = null;
        /// <summary>
        /// Rows come from X and columns from Z by integer division, so 256 / 16 gives 16 of each
        /// and any remainder is dropped. The outer bounds are centered on mapOffset with a fixed
        /// height of 2.5.
        /// </summary>
        public SceneBlockList(SceneObjectsMap data)
        {
            this.data = data;
            m_Bounds = new Bounds(new Vector3(data.mapOffset.x, 0, data.mapOffset.y), new Vector3(data.mapSize.x, 2.5f, data.mapSize.y));
            m_Rows = data.mapSize.x / data.cellSize.x;
            m_Cols = data.mapSize.y / data.cellSize.y;

            m_DeltaWidth = data.cellSize.x;
            m_DeltaHeight = data.cellSize.y;
            orangePosX = data.mapOffset.x + m_DeltaWidth / 2;
            orangePosZ = data.mapOffset.y + m_DeltaHeight / 2;
            m_Nodes = new Dictionary<uint, SceneBlock<T>>();
        }
        /// <summary>
        /// Actions are combined into one multicast delegate. All of them run, in registration
        /// order, at the end of every Trigger call that has a non-null handle.
        /// </summary>
        public void RegistFinishAction(Action action)
        {
            if (triggerComplete == null)
            {
                triggerComplete = action;
            }
            else
            {
                triggerComplete += action;
            }
        }

        public void Add(T item)
        {
            if (item == null)
                return;

            int blockX4 = 0;
            int blockY4 = 0;
            Blcok2FromWorldPos(item.Bounds.center.x, item.Bounds.center.z, out blockX4, out blockY4);

            uint morton = BlockNumber(blockX4, blockY4);


            if (!m_Nodes.ContainsKey(morton))
            {
                // The cell center is the cell index times the cell size past the center of cell
                // (0, 0). For offset 0, width 16 and blockX4 = 2, this gives 8 + 32 = 40.
                float posX = orangePosX + m_DeltaWidth * blockX4;
                float posZ = orangePosZ + m_DeltaHeight * blockY4;

                Vector3 center = new Vector3(posX, m_Bounds.center.y, posZ);
                Vector3 size = new Vector3(m_DeltaWidth, 1f, m_DeltaHeight);

                m_Nodes[morton] = new SceneBlock<T>(center, size);
            }

            // Insert adds at the front, so Trigger visits a cell's most recently added objects
            // first.
            m_Nodes[morton].Insert(item);
        }

        public void Clear()
        {
            m_Nodes.Clear();
        }

        /// <summary>
        /// Scans every cell's list in turn, so the cost grows with the total number of stored
        /// objects.
        /// </summary>
        public bool Contains(T item)
        {
            if (m_Nodes == null)
                return false;
            foreach (var pair in m_Nodes)
            {
                if (pair.Value != null && pair.Value.Contains(item))
                {
                    return true;
                }
            }
            return false;
        }


        private uint GetBlockKey(ISceneInfo info)
        {
            int blockX4 = 0;
            int blockY4 = 0;
            Blcok2FromWorldPos(info.Bounds.center.x, info.Bounds.center.z, out blockX4, out blockY4);
            return BlockNumber(blockX4, blockY4);
        }

        public void Remove(T item)
        {
            if (item == null)
                return;
            if (m_Nodes == null)
                return;
            // The key comes from TargetInfo.Bounds, while Add used item.Bounds. The item is found
            // only when both centers fall in the same cell.
            uint key = GetBlockKey(item.TargetInfo);

            if (m_Nodes.ContainsKey(key))
            {
                SceneBlock<T> node = m_Nodes[key];
                if (node != null && node.Datas != null)
                {
                    node.Remove(item.TargetInfo);
                }

            }
        }

        /// <summary>
        /// Searches only the cell that contains pos, not its neighbours. Returns default(T) when
        /// that cell does not exist or holds no match.
        /// </summary>
        public T FindSceneObj(int id, Vector3 pos)
        {
            T retValue = default(T);

            int blockX4;
            int blockY4;
            Blcok2FromWorldPos(pos.x, pos.z, out blockX4, out blockY4);
            uint morton2 = BlockNumber(blockX4, blockY4);
            if (m_Nodes.ContainsKey(morton2))
            {
                retValue = m_Nodes[morton2].FindSceneObj(id);
            }
            return retValue;
        }

        public void Trigger(IDetector detector, TriggerHandle<T> handle)
        {
            if (handle == null)
                return;

            int mapBlockX4;
            int mapBlockY4;

            Blcok2FromWorldPos(detector.Position.x, detector.Position.z, out mapBlockX4, out mapBlockY4);
            uint morton2 = BlockNumber(mapBlockX4, mapBlockY4);

            // Example: a detector in cell (0, 5) skips the three cells with x = -1 and visits six
            // cells.
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    int calcBlockX4 = mapBlockX4 + _ShowBlockIndexCalcInts[i];
                    int calcBlockY4 = mapBlockY4 + _ShowBlockIndexCalcInts[j];
                    // Cells outside the grid are skipped.
                    if (calcBlockX4 < 0 || calcBlockY4 < 0 || calcBlockX4 >= m_Rows || calcBlockY4 >= m_Cols)
                        continue;

                    uint morton = BlockNumber(calcBlockX4, calcBlockY4);

                    if (m_Nodes.ContainsKey(morton) && m_Nodes[morton] != null)
                    {
                        m_Nodes[morton].Trigger(handle, morton);
                    }
                }
            }


            if (triggerComplete != null)
            {
                triggerComplete();
            }
        }

        /// <summary>
        /// Uses Floor rather than a plain cast, so positions below mapOffset give negative indices.
        /// With offset 0 and width 16, x = 37 gives 2 and x = -1 gives -1.
        /// </summary>
        private void Blcok2FromWorldPos(float x, float z, out int blockX4, out int blockY4)
        {
            blockX4 = (int)Mathf.Floor((x - data.mapOffset.x) / m_DeltaWidth);
            blockY4 = (int)Mathf.Floor((z - data.mapOffset.y) / m_DeltaHeight);
        }

        /// <summary>
        /// Row-major key. With 16 columns, cell (2, 3) gives 2 * 16 + 3 = 35.
        /// </summary>
        private uint BlockNumber(int x, int y)
        {
            return (uint)(x * m_Cols + y);
        }
    }

    /// <summary>
    /// One grid cell, holding its bounds (one unit tall) and the linked list of objects filed in
    /// it.
    /// </summary>
    public class SceneBlock<T>
       where T : ISceneObject
    {
        public Bounds bounds;

        /// <summary>
        /// Holds the key passed to the last Trigger call and stays 0 until the cell is first
        /// triggered.
        /// </summary>
        public uint index;

        private LinkedList<T> m_DataList;

        public LinkedList<T> Datas
        {
            get { return m_DataList; }
        }
        public SceneBlock(Vector3 center, Vector3 size)
        {
            bounds = new Bounds(center, size);
            m_DataList = new LinkedList<T>();
        }

        public LinkedListNode<T> Insert(T obj)
        {
            return m_DataList.AddFirst(obj);
        }

        public void Trigger(TriggerHandle<T> handle, uint morton)
        {
            index = morton;
            if (handle != null)
            {
                LinkedListNode<T> node = m_DataList.First;

                while (node != null)
                {
                    handle.Invoke(node.Value);
                    node = node.Next;
                }
            }

        }


        public bool Contains(T item)
        {
            if (m_DataList != null)
            {
                if (m_DataList.Contains(item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes only the first object whose TargetInfo.Id equals info.Id. Setting node to null
        /// ends the loop right after that, so any later object with the same Id stays in the list.
        /// </summary>
        public void Remove(ISceneInfo info)
        {
            if (m_DataList == null)
            {
                return;
            }
            LinkedListNode<T> node = m_DataList.First; ;
            while (node != null)
            {
                T obj = node.Value;
                if (obj.TargetInfo.Id == info.Id)
                {
                    node = null;
                    m_DataList.Remove(obj);
                }
                else
                {
                    node = node.Next;
                }
            }
        }

        public T FindSceneObj(int id)
        {
            T retValue = default(T);
            if (m_DataList == null)
            {
                return retValue;
            }

            LinkedListNode<T> node = m_DataList.First;
            while (node != null)
            {
                T obj = node.Value;
                if (obj.TargetInfo.Id == id)
                {
                    retValue = obj;
                    node = null;
                }
                else
                {
                    node = node.Next;
                }
            }
            return retValue;
        }
    }
}
