/*
 * Looks shaders up by name, first through Shader.Find and then among the shaders that Init loaded
 * from a bundle.
 */
using UnityEngine;

namespace Framework
{
    public static class ShaderEx
    {
        //标准shader
        private static Shader[] m_Shaders;
        public static void Init(AssetBundle bundle)
        {
            // Each call replaces the earlier list; before the first call, only Shader.Find is
            // tried.
            m_Shaders = bundle.LoadAllAssets<Shader>();
        }

        public static Shader Find(string name)
        {
            Shader shader = Shader.Find(name);
            if (shader) return shader;
            if (m_Shaders != null)
            {
                for (int i = 0; i < m_Shaders.Length; i++)
                {
                    // The scan is linear, and the first shader with an exactly equal name wins;
                    // null comes back when nothing matches.
                    if (m_Shaders[i].name == name) return m_Shaders[i];
                }
            }
            return null;
        }
    }
}
