/*
 * Declares an empty MonoBehaviour component with no fields or methods.
 */
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using GpuGrass;

namespace DynamicTerrain
{
    public class DynamicTerrainBridge : MonoBehaviour
    {
    }
}
