// Stand-in for the Unity engine (a host program, not rebuilt): RectInt, an integer rectangle from its
// position (the minimum corner) and size.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct RectInt
    {
        int m_XMin, m_YMin, m_Width, m_Height;

        public RectInt(int xMin, int yMin, int width, int height) { m_XMin = xMin; m_YMin = yMin; m_Width = width; m_Height = height; }

        public int x { get { return m_XMin; } set { m_XMin = value; } }
        public int y { get { return m_YMin; } set { m_YMin = value; } }
        public int yMin { get { return m_YMin; } }
        public int xMax { get { return m_XMin + m_Width; } }
        public int yMax { get { return m_YMin + m_Height; } }
        public Vector2Int position { get { return new Vector2Int(m_XMin, m_YMin); } set { m_XMin = value.x; m_YMin = value.y; } }
        public Vector2Int size { get { return new Vector2Int(m_Width, m_Height); } set { m_Width = value.x; m_Height = value.y; } }
    }
}
