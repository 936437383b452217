/*
 * Gives static access to the registered GrassSceneData, forwarding role positions to it and
 * handing out its command buffer when one is used.
 */
using UnityEngine.Rendering;
using UnityEngine;

namespace GpuGrass
{
    public class GrassInstance : MonoBehaviour
    {
        public static GrassSceneData GrassInstanceObj;
        public static void SetRolePosition(float x, float y, float z)
        {
            if (GrassInstanceObj)
            {
                GrassInstanceObj.SetRolePosition(x, y, z);
            }
        }

        /// <summary>
        /// GrassSceneData's UseCommandBuffer getter returns false, so with that object registered
        /// this returns null.
        /// </summary>
        static public CommandBuffer GetCommandBuffer()
        {
            if (GrassInstanceObj&& GrassInstanceObj.UseCommandBuffer ) 
            {
                return GrassInstanceObj.m_buff;
            }
            return null;
        }
    }
}
