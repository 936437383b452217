/*
 * A Unity asset holding the navigation mesh as an array of triangle data.
 */
using UnityEngine;

namespace Game.NavMesh
{
    public class NavMeshData:ScriptableObject
    {
        public TriangleData[] triangleData;
    }
}
