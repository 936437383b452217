/*
 * Kinds of overhead titles drawn above units, plus a struct pairing a material and mesh filter
 * with tag text.
 */
using UnityEngine;
using Framework;
namespace Framework
{
    public enum HUDTilteType
    {
        PlayerName,
        PlayerPrestige,
        PlayerCorp,
        PlayerDesignation,
        MonsterName,
        ItemName,
        PetName,
        Blood,
        PKFlag,
        HeadIcon,
        /// <summary>
        /// Tilte_Number comes last, so its value equals the number of title kinds before it.
        /// </summary>
        Tilte_Number
    }

    [SerializeField]
    public struct GrassEffectStruct
    {
        public Material material;
        public MeshFilter meshFilter;
        public string tags;
    }
}
