/*
 * A UI graphic with no vertices, so it draws nothing. As a MaskableGraphic it can still be a
 * raycast target.
 */
using UnityEngine;
using UnityEngine.UI;
using XLua;

namespace UnityEngine.UI
{
    [LuaCallCSharp(GenFlag.No)]
    public class EmptyRaycast : MaskableGraphic
    {
        protected EmptyRaycast()
        {
            // Turning off legacy generation makes the VertexHelper overload below build the mesh.
            useLegacyMeshGeneration = false;
        }
        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            toFill.Clear();
        }
    }
}
