/*
 * Scene-wide registry that maps each SceneObjectGroup's groupKey to its group, filled as groups
 * start and queried through FindGroup, which returns null for unknown keys. The static Instance
 * points at whichever manager ran Awake last.
 */
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace DynamicScene
{
[LuaCallCSharp(GenFlag.No)]
public class SceneObjectGroupManager : MonoBehaviour
{
    public static SceneObjectGroupManager Instance;
    private void Awake()
    {
        Instance = this;
    }

    private Dictionary<string, SceneObjectGroup> groupMap = new Dictionary<string, SceneObjectGroup>();
    internal void RegistGroup(SceneObjectGroup group)
    {
        // The first group with a key wins; a later duplicate is not stored, and the logs carry
        // both GameObjects as context so each can be selected.
        if (!groupMap.ContainsKey(group.groupKey))
        {
            groupMap.Add(group.groupKey, group);
        }
        else
        {
            Debug.LogError("Group keys conflicted!Click error messages below to select conflicted group!");
            var registeredGo = groupMap[group.groupKey];
            Debug.LogErrorFormat(registeredGo.gameObject, "Registered group, gameObject:[{0}],key:[{1}]", registeredGo.gameObject.name, group.groupKey);
            Debug.LogErrorFormat(group.gameObject, "Register failed group, gameObject:[{0}],key:[{1}]", group.gameObject.name, group.groupKey);
        }
    }

    public SceneObjectGroup FindGroup(string groupID)
    {
        SceneObjectGroup group = null;
        groupMap.TryGetValue(groupID, out group);

        return group;
    }

}
}
