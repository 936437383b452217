/*
 * Switches a model's detail objects and material counts by quality level. Level 2 or above enables
 * both High and Mid objects and leaves materials untouched. Level 1 disables High, enables Mid and
 * trims each listed skinned renderer to two materials. Below 1 it disables both lists and trims to
 * one material. Null entries in any list are skipped.
 */
using System.Collections.Generic;
using UnityEngine;

public class ModelGraphicQuality : MonoBehaviour
{
    public GameObject[] HighList;
    public GameObject[] MidList;
    public SkinnedMeshRenderer[] MaterialCulling;

    /// <summary>
    /// Holds one array per kept count, shared by every instance of this class. It is refilled from
    /// each renderer's current materials just before being assigned.
    /// </summary>
    static Dictionary<int, Material[]> _cachedMaterialArr = new Dictionary<int, Material[]>();

    public void SetQuality(int level)
    {
        if (level >= 2)
        {
            if (HighList != null)
            {
                for (int i = 0; i < HighList.Length; i++)
                {
                    if (HighList[i] == null)
                        continue;
                    HighList[i].SetActive(true);
                }
            }
            if (MidList != null)
            {
                for (int i = 0; i < MidList.Length; i++)
                {
                    if (MidList[i] == null)
                        continue;
                    MidList[i].SetActive(true);
                }
            }
        }
        else if (level >= 1)
        {
            if (HighList != null)
            {
                for (int i = 0; i < HighList.Length; i++)
                {
                    if (HighList[i] == null)
                        continue;
                    HighList[i].SetActive(false);
                }
            }
            if (MidList != null)
            {
                for (int i = 0; i < MidList.Length; i++)
                {
                    if (MidList[i] == null)
                        continue;
                    MidList[i].SetActive(true);
                }
            }

            // The array is checked here, since RemoveMaterial indexes MaterialCulling without
            // checking it.
            if (MaterialCulling != null)
            {
                RemoveMaterial(2);
            }
        }
        else
        {
            if (HighList != null)
            {
                for (int i = 0; i < HighList.Length; i++)
                {
                    if (HighList[i] == null)
                        continue;
                    HighList[i].SetActive(false);
                }
            }
            if (MidList != null)
            {
                for (int i = 0; i < MidList.Length; i++)
                {
                    if (MidList[i] == null)
                        continue;
                    MidList[i].SetActive(false);
                }
            }

            if (MaterialCulling != null)
            {
                RemoveMaterial(1);
            }
        }
    }

    /// <summary>
    /// Keeps the first Count shared materials on each renderer that has more than Count. With three
    /// materials and Count 2, the first two stay. A renderer with two or fewer is left as it is.
    /// </summary>
    public void RemoveMaterial(int Count)
    {
        for (int i = 0; i < MaterialCulling.Length; i++)
        {
            if (MaterialCulling[i] != null)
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
}
