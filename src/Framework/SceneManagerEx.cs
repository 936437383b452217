/*
 * Finds a GameObject by a path whose first segment names a root object in any loaded scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Framework
{
    //场景管理
    public static class SceneManagerEx
    {
        /// <summary>
        /// 根据路径查找GameObject，格式为 根物体名/子路径
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static GameObject FindGameObject(string path)
        {
            // The path is split at the first slash: "UIRoot/Canvas/Button" gives the root "UIRoot"
            // and the sub-path "Canvas/Button", while "UIRoot" alone gives a null sub-path.
            int i = path.IndexOf('/');
            string rootName = i < 0 ? path : path.Substring(0, i);
            string subPath = i < 0 ? null : path.Substring(i + 1);

            int cnt = SceneManager.sceneCount;
            for (int j = 0; j < cnt; j++)
            {
                Scene s = SceneManager.GetSceneAt(j);
                // Scenes that are not fully loaded are skipped.
                if (!s.isLoaded) continue;
                var rootGoList = s.GetRootGameObjects();
                foreach (var rootGO in rootGoList)
                {
                    if (rootGO.name == rootName)
                    {
                        if (subPath == null) return rootGO;
                        Transform getTrans = rootGO.transform.Find(subPath);
                        // When several roots share the name, each is tried in SceneManager order
                        // until one has the sub-path; null comes back if none has it.
                        if (getTrans != null) return getTrans.gameObject;
                    }
                }
            }

            return null;
        }
    }
}
