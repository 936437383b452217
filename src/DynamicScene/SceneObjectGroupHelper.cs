/*
 * Editor-side filler for the sibling SceneObjectGroup: Apply, run from the component's context
 * menu, replaces sceneObjectIDList with one id and position for each listed GameObject that has a
 * DynamicObject.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DynamicScene
{
[RequireComponent(typeof(SceneObjectGroup))]
public class SceneObjectGroupHelper : MonoBehaviour
{
    public List<GameObject> gameobjects;

    [ContextMenu("Apply")]
    public void Apply()
    {
        var group = GetComponent<SceneObjectGroup>();
        group.sceneObjectIDList = new System.Collections.Generic.List<SceneObjectGroup.SceneObjectParameter>();
        for (int i = 0; i < gameobjects.Count; i++)
        {
            var pos = GetGoPos(gameobjects[i]);
            var dobj = gameobjects[i].GetComponent<DynamicObject>();
            if (dobj == null)
            {
                // Objects without DynamicObject are skipped; passing the object as context lets
                // clicking the log entry select it.
                Debug.LogError(gameobjects[i].name, gameobjects[i]);
                continue;
            }
            group.sceneObjectIDList.Add(new SceneObjectGroup.SceneObjectParameter(dobj.Id, pos));
        }
    }

    /// <summary>
    /// Prefers a MeshRenderer on the object or its children, then a SkinnedMeshRenderer found the
    /// same way, and returns that renderer's world bounds center; with neither, it returns the
    /// transform position.
    /// </summary>
    Vector3 GetGoPos(GameObject go)
    {
        Renderer renderer = go.GetComponent<MeshRenderer>();
        if (renderer == null)
        {
            renderer = go.GetComponentInChildren<MeshRenderer>();
        }
        if (renderer == null)
        {
            renderer = go.GetComponent<SkinnedMeshRenderer>();
            if (renderer == null)
            {
                renderer = go.GetComponentInChildren<SkinnedMeshRenderer>();
            }
        }
        if (renderer != null)
        {
            return renderer.bounds.center;
        }
        return go.transform.position;
    }
}
}
