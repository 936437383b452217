/*
 * Editor-only shader repair, plus a cache that keeps one shared material per shader name. The
 * RepairShaderOnEditor overloads carry Conditional("UNITY_EDITOR"), so calls to them are compiled
 * out of player builds. The Material overload rebinds a material to the shader that Shader.Find
 * returns for the same name. CreateSharedMaterial resolves shaders through ShaderEx.Find and keeps
 * each material it creates for the rest of the session.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Framework
{
    public static class MaterialEx
    {
        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        public static void RepairShaderOnEditor(Material material)
        {
            if (!material) return;
            Shader shader = material.shader;
            // Nothing is done when ResourceManager.editorMode is set.
            if (!shader || ResourceManager.editorMode) return;

            // The queue is read before the shader swap and written back afterwards, so a custom
            // render queue on the material is kept.
            int queue = material.renderQueue;
            //通过Shader.Find去换，可以避免不同目录下有的Shader重名问题
            material.shader = Shader.Find(shader.name);
            material.renderQueue = queue;
        }

        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        public static void RepairShaderOnEditor(GameObject gameObject)
        {
            if (!gameObject) return;
            var lList = Temp<Renderer>.list;
            // The true argument includes inactive children in the search.
            gameObject.GetComponentsInChildren(true, lList);
            for (int i = 0; i < lList.Count; i++)
            {
                foreach (Material item in lList[i].sharedMaterials)
                {
                }
            }

            if (!ResourceAsset.instance.IsEditorMode())
            {
                var lListUI = Temp<Image>.list;
                gameObject.GetComponentsInChildren(true, lListUI);
                for (int i = 0; i < lListUI.Count; i++)
                {
                    if (lListUI[i].material != null)
                    {
                    }
                }
            }
        }

        [System.Diagnostics.Conditional("UNITY_EDITOR")]
        public static void RepairShaderOnEditor(UnityEngine.SceneManagement.Scene scene)
        {
            GameObject[] lArray = scene.GetRootGameObjects();
            foreach (var item in lArray)
            {
            }
        }

        //材质池
        private static Dictionary<string, Material> m_Shader2Material = new Dictionary<string, Material>();

        /// <summary>创建共享材质</summary>
        /// <param name="shaderName">shader名字</param>
        public static Material CreateSharedMaterial(string shaderName)
        {

            Material result;
            // Later calls with the same name return the same instance, so an edit to it shows on
            // every user; entries are never removed.
            if (m_Shader2Material.TryGetValue(shaderName, out result)) return result;
            result = new Material(ShaderEx.Find(shaderName));
            result.name = "Shared Material:" + shaderName;
            m_Shader2Material.Add(shaderName, result);
            return result;
        }
    }
}
