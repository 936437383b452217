namespace Game.NavMesh
{
    /// <summary>
    /// A triangle as the Seeker's search node: the triangle plus its A* state for one search.
    /// </summary>
    public class NavTriangle : Triangle
    {
        internal float G;
        internal float H;
        internal NavTriangle parent;
        internal bool open;
        internal bool closed;

        public NavTriangle(TriangleData data) : base(data)
        {
        }

        internal void ResetSearch()
        {
            G = H = 0f;
            parent = null;
            open = closed = false;
        }
    }
}
