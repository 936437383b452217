/*
 * Same quality switch with a third LowList. Exactly one list is enabled: High at level 2 or above,
 * Mid at 1, Low below that. Materials are trimmed to two at level 1 and one below it. The active
 * flags are decided first and then applied in one pass per list.
 */
using System.Collections.Generic;
using UnityEngine;

public class ModelGraphicQuality2 : MonoBehaviour
{
    public GameObject[] HighList;
    public GameObject[] MidList;
    public GameObject[] LowList;
    public SkinnedMeshRenderer[] MaterialCulling;

    /// <summary>
    /// A separate static cache from ModelGraphicQuality's, shared by all instances of this class
    /// and keyed by the number of materials kept.
    /// </summary>
    static Dictionary<int, Material[]> _cachedMaterialArr = new Dictionary<int, Material[]>();

    public void SetQuality(int level)
    {
        // All three start false and exactly one branch below sets its flag, so the other two lists
        // are always disabled.
        bool isHighActive = false;
        bool isMidActive = false;
        bool isLowActive = false;

        if (level >= 2)
        {
            isHighActive = true;
        }
        else if (level >= 1)
        {
            isMidActive = true;

            if (MaterialCulling != null)
            {
                RemoveMaterial(2);
            }
        }
        else
        {
            isLowActive = true;

            if (MaterialCulling != null)
            {
                RemoveMaterial(1);
            }
        }

        if (HighList != null)
        {
            for (int i = 0; i < HighList.Length; i++)
            {
                if (HighList[i] == null)
                    continue;
                HighList[i].SetActive(isHighActive);
            }
        }

        if (MidList != null)
        {
            for (int i = 0; i < MidList.Length; i++)
            {
                if (MidList[i] == null)
                    continue;
                MidList[i].SetActive(isMidActive);
            }
        }

        if (LowList != null)
        {
            for (int i = 0; i < LowList.Length; i++)
            {
                if (LowList[i] == null)
                    continue;
                LowList[i].SetActive(isLowActive);
            }
        }
    }

    /// <summary>
    /// Keeps the first Count shared materials on each renderer that has more than Count. It refills
    /// the cached array for that count before assigning it.
    /// </summary>
    public void RemoveMaterial(int Count)
    {
        for (int i = 0; i < MaterialCulling.Length; i++)
        {
            Material[] materials = MaterialCulling[i].sharedMaterials;
            if (materials.Length > Count)
            {
                Material[] _materials;
                if (!_cachedMaterialArr.TryGetValue(Count, out _materials))
                {
                    _materials = new Material[Count];
                    _cachedMaterialArr[Count] = _materials;
                }
                for (int j = 0; j < Count; j++)
                {
                    _materials[j] = materials[j];
                }
                MaterialCulling[i].sharedMaterials = _materials;
            }
        }
    }
}
