/*
 * Stores a skinned renderer's root bone name and bone names as plain strings, so the binding can
 * be rebuilt under another hierarchy. Save records the names from a renderer; Load and the static
 * helpers resolve each name by searching under a given parent.
 */
using UnityEngine;


namespace Framework
{
    public class SkinnedMeshRendererData : MonoBehaviour
    {
        public string rootBoneName;
        public string[] boneNames;

        public void Save(SkinnedMeshRenderer smr)
        {
            // Null bones are recorded as null names.
            rootBoneName = GetBoneName(smr.rootBone);
            boneNames = GetBoneNames(smr);
        }

        public void Load(SkinnedMeshRenderer smr, Transform parent)
        {
            smr.rootBone = GetBone(parent, rootBoneName);
            // With no saved names, the renderer gets an empty bone array.
            if (boneNames == null)
            {
                smr.bones = new Transform[0];
            }
            else
            {
                var bones = new Transform[boneNames.Length];
                for (var i = 0; i < bones.Length; i++)
                {
                    bones[i] = GetBone(parent, boneNames[i]);
                }
                smr.bones = bones;
            }
        }

        public static string[] GetBoneNames(SkinnedMeshRenderer smr)
        {
            var bones = smr.bones;
            if (bones == null)
                return new string[0];
            var boneNames = new string[bones.Length];
            for (int i = 0; i < bones.Length; i++)
            {
                boneNames[i] = GetBoneName(bones[i]);
            }

            return boneNames;
        }

        public static string GetBoneName(Transform bone)
        {
            return bone?.name;
        }

        /// <summary>
        /// A null or empty name returns null without searching.
        /// </summary>
        public static Transform GetBone(Transform parent, string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;

            return parent.FindByName(name);
        }
    }
}
