/*
 * Links a set of scene objects, given by id and position, into one group that forwards their load
 * and release events. On Start the group registers itself with SceneObjectGroupManager under
 * groupKey. Each Update then tries to resolve sceneObjectIDList through Example.instance, hooking
 * OnObjectLoaded and OnReleaseObject onto each object it finds, until a pass finds at least one.
 * Listeners added through the Regist methods receive the group plus the object, and GetGameObjects
 * reads each resolved object's LoadPrefab.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DynamicScene
{
public class SceneObjectGroup : MonoBehaviour
{
    void Start()
    {
        SceneObjectGroupManager.Instance.RegistGroup(this);
    }

    public List<SceneObject> sceneObjectList = new List<SceneObject>();
    public string groupKey;

    [Serializable]
    public class SceneObjectParameter
    {
        public int id;
        [HideInInspector]
        public Vector3 postion;
        public SceneObjectParameter()
        {

        }

        public SceneObjectParameter(int _id, Vector3 _pos)
        {
            id = _id;
            postion = _pos;
        }
    }
    public List<SceneObjectParameter> sceneObjectIDList;

    bool inited = false;
    public virtual void Update()
    {

        SearchSceneObject();
    }

    private void SearchSceneObject()
    {
        if (Example.instance == null)
            return;

        // Set once any object is found, so a pass that finds nothing repeats next frame and logs
        // the missing ids again, while ids missed in a pass that found something are never
        // retried.
        if (inited)
            return;

        for (int i = 0; i < sceneObjectIDList.Count; i++)
        {
            var so = Example.instance.FindSceneObjectByInfo(sceneObjectIDList[i].id, sceneObjectIDList[i].postion);
            if (so == null) {
                Debug.Log(sceneObjectIDList[i].id);
                continue;
            }
            so.RegisitOnLoaded(OnObjectLoaded);
            so.RegisitOnReleased(OnReleaseObject);
            sceneObjectList.Add(so);
            inited = true;
        }
    }

    System.Action<SceneObjectGroup, SceneObject> onObjectLoaded;
    System.Action<SceneObjectGroup, SceneObject> onReleaseObject;
    void OnObjectLoaded(SceneObject obj)
    {
        onObjectLoaded?.Invoke(this, obj);
    }

    void OnReleaseObject(SceneObject obj)
    {
        onReleaseObject?.Invoke(this, obj);
    }
    public void RegistOnObjectLoaded(System.Action<SceneObjectGroup, SceneObject> onloaded)
    {
        onObjectLoaded += onloaded;
    }

    public void UnregistOnObjectLoaded(System.Action<SceneObjectGroup, SceneObject> onloaded)
    {
        onObjectLoaded -= onloaded;
    }

    public void RegistOnReleaseObject(System.Action<SceneObjectGroup, SceneObject> onrelease)
    {
        onReleaseObject += onrelease;
    }

    public void UnregistOnReleaseObject(System.Action<SceneObjectGroup, SceneObject> onrelease)
    {
        onReleaseObject -= onrelease;
    }

    public GameObject[] GetGameObjects()
    {
        var list = new GameObject[sceneObjectList.Count];
        for (var i = 0; i < sceneObjectList.Count; i++)
        {
            list[i] = sceneObjectList[i].LoadPrefab;
        }

        return list;
    }
}
}
