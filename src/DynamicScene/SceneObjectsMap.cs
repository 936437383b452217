/*
 * Stores a scene's grid layout as a ScriptableObject asset. It holds the map offset and size, the
 * cell size, the view cell size, a per-cell array of object placement records, and groups of
 * static GameObjects.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DynamicScene
{
    public class SceneObjectsMap : ScriptableObject
    {
        [System.Serializable]
        public class DynamicObjectInfo
        {
            public int groupId;
            public int objectId;

            public Vector3 boundsCenter;
            public Vector3 position;
            public Vector3 rotation;
            public Vector3 scale;


        }
        /// <summary>
        /// All placement records filed under one BlockMap entry.
        /// </summary>
        [System.Serializable]
        public class BlockObjectInfo
        {
            public List<DynamicObjectInfo> infoList = new List<DynamicObjectInfo>();
        }
        [System.Serializable]
        public class StaticObjects
        {
            public int groupId;
            public List<GameObject> list = new List<GameObject>();
        }

        public Vector2 mapOffset;
        /// <summary>
        /// The defaults give 256 / 16 = 16 cells per side.
        /// </summary>
        public Vector2Int mapSize = new Vector2Int(256, 256);
        public Vector2Int cellSize = new Vector2Int(16, 16);
        public Vector2Int viewCellSize = new Vector2Int(3, 3);
        public BlockObjectInfo[] BlockMap;
        public SceneObjectsMap()
        {
            mapSize = new Vector2Int(256, 256);
            cellSize = new Vector2Int(16, 16);
            viewCellSize = new Vector2Int(3, 3);
        }
        /// <summary>
        /// Field initializers run before this body as well, so the 256, 16 and 3 defaults still
        /// apply. Only BlockMap is sized here.
        /// </summary>
        public SceneObjectsMap(int capacity)
        {
            BlockMap = new BlockObjectInfo[capacity];
        }
    }
}
