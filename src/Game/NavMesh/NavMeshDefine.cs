/*
 * Result codes for navmesh geometry and pathfinding: how two lines relate, which side of a line a
 * point lies on, and why a path or polygon operation failed.
 */
namespace Game.NavMesh
{
    public enum LineCrossState
    {
        COLINE,
        PARALLEL,
        CROSS,
        NOT_CROSS,
    }

    public enum PathResCode
    {
        Success,
        Failed,
        NoMeshData,
        NoStartTriOrEndTri,
        NavIDNotMatch,
        NotFoundPath,
        CanNotGetNextWayPoint,
        GroupNotMatch,
        NoCrossPoint,
        FixPointFailed,
    }

    public enum PointSide
    {
        ON_LINE,
        LEFT_SIDE,
        RIGHT_SIDE,
    }

    public enum PolyResCode
    {
        /// <summary>
        /// Failures are negative, so any result below zero is an error.
        /// </summary>
        Success = 0,
        ErrEmpty = -1,
        ErrNotCross = -2,
        ErrCrossNum = -3,
        ErrNotInside = -4,
    }
}
