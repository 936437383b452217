/*
 * Serializable, read-only record of one placed scene object: its bounds, position, rotation, size,
 * resource path and id. Fields are private with SerializeField so Unity saves them, while the
 * getter-only properties stop other code from changing them.
 */
namespace DynamicScene
{
    using UnityEngine;

    [System.Serializable]
    public class SceneInfo : ISceneInfo
    {
        [SerializeField]
        private Bounds m_Bounds;
        [SerializeField]
        private string m_ResPath;
        [SerializeField]
        private Vector3 m_Position;
        [SerializeField]
        private Vector3 m_Rotation;
        [SerializeField]
        private Vector3 m_Size;
        [SerializeField]
        private int m_Id;

        public Bounds Bounds { get { return m_Bounds; } }
        public string ResPath { get { return m_ResPath; } }
        public Vector3 Position { get { return m_Position; } }
        public Vector3 Rotation { get { return m_Rotation; } }
        public Vector3 Size { get { return m_Size; } }
        public int Id { get { return m_Id; } }

        /// <summary>
        /// Takes every value as given, with no checks.
        /// </summary>
        public SceneInfo(Bounds bounds, Vector3 position, Vector3 rotation, Vector3 size, string resPath, int id)
        {
            m_Bounds = bounds;
            m_Position = position;
            m_Rotation = rotation;
            m_Size = size;
            m_ResPath = resPath;
            m_Id = id;
        }
    }
}
