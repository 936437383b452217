// Stand-in for the Unity engine (a host program, not rebuilt): sprites with their geometry (a
// rectangle of the texture around the pivot, in world units) and the SpriteRenderer as a holder of
// state. Nothing is drawn.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        Vector2[] m_Vertices, m_UV;
        public Texture2D texture { get; private set; }
        public Bounds bounds { get; private set; }
        public Vector2[] vertices { get { return (Vector2[])m_Vertices.Clone(); } }
        public Vector2[] uv { get { return (Vector2[])m_UV.Clone(); } }
        public ushort[] triangles { get { return new ushort[] { 0, 1, 2, 2, 3, 0 }; } }

        /// <summary>A sprite of the texture's rect (in pixels), pivot given as a fraction of the rect.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            Sprite s = new Sprite { texture = texture };
            s.m_Vertices = new Vector2[4];
            s.m_UV = new Vector2[4];
            for (int i = 0; i < 4; i++)
            {
                float u = i < 2 ? 0f : 1f, v = i == 1 || i == 2 ? 1f : 0f;
                s.m_Vertices[i] = new Vector2((u - pivot.x) * rect.width, (v - pivot.y) * rect.height) / pixelsPerUnit;
                s.m_UV[i] = new Vector2((rect.x + u * rect.width) / texture.width, (rect.y + v * rect.height) / texture.height);
            }
            Vector2 size = rect.size / pixelsPerUnit;
            s.bounds = new Bounds(new Vector2((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y), size);
            return s;
        }
    }

    public enum SpriteDrawMode { Simple, Sliced, Tiled }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public SpriteDrawMode drawMode { get; set; }
        public Vector2 size { get; set; }
    }
}
