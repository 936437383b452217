/*
 * Loads a skinned mesh part under a character root, rebinds its SkinnedMeshRenderer to that root's
 * bones, and passes the model and its part name to the callback. Bone names come from a
 * SkinnedMeshRendererData component when the mesh has one, and otherwise from the renderer's
 * current bones. Each name is looked up first through the root's RoleBondData, via a StringPool
 * index, and then by a name search under the root. ChangeSkinnedBones does the same rebinding for
 * any transform and parent.
 */
using UnityEngine;
using System;


namespace Framework
{

    public class SkinnedMeshModel : ModelLoader
    {
        Action<GameObject, string> m_LoadCallback;

        public string m_Part;

        GameObject m_DefaultModel;

        public SkinnedMeshModel(string part, Transform parent, Action<GameObject, string> callback)
            : base(parent, null)
        {
            m_Part = part;

            m_LoadCallback = callback;
        }

        /// <summary>
        /// Does not call base.OnLoad; the base callback is null anyway, since the constructor
        /// passes null.
        /// </summary>
        protected override void OnLoad()
        {
            Refresh();

            if (m_LoadCallback != null)
            {
                m_LoadCallback(modelObject, m_Part);
            }
        }

        void Refresh()
        {
            if (!modelObject)
                return;

            // Only the first SkinnedMeshRenderer found in the model is rebound.
            var smr = modelObject.GetComponentInChildren<SkinnedMeshRenderer>();
            if (!smr || m_Parent == null)
                return;

            var smrData = smr.GetComponent<SkinnedMeshRendererData>();
            var roleBondData = m_Parent.GetComponent<RoleBondData>();

            // When no bond matches the root bone name, the bond named "1003" is used, and that
            // lookup may also return null.
            var rootBone = GetBoneByRoleData(smrData ? smrData.rootBoneName : smr.rootBone.name, roleBondData);
            if (rootBone == null)
                smr.rootBone = GetBoneByRoleData("1003", roleBondData);
            else
                smr.rootBone = rootBone;


            var boneNames = smrData ? smrData.boneNames : SkinnedMeshRendererData.GetBoneNames(smr);
            // A null name array becomes empty, which leaves the renderer with no bones.
            if (boneNames == null)
                boneNames = new string[0];

            var bones = new Transform[boneNames.Length];
            for (var i = 0; i < bones.Length; i++)
            {
                // The bond lookup comes first, then a name search under m_Parent; either can leave
                // the slot null.
                var bondBone = GetBoneByRoleData(boneNames[i], roleBondData);

                if (bondBone == null)
                    bones[i] = SkinnedMeshRendererData.GetBone(m_Parent, boneNames[i]);
                else
                    bones[i] = bondBone;
            }
            smr.bones = bones;
        }

        /// <summary>
        /// Returns null when no RoleBondData is given; otherwise the name is added to StringPool
        /// and the returned index is used for the lookup.
        /// </summary>
        static Transform GetBoneByRoleData(string name, RoleBondData data)
        {
            Transform bone = null;
            if (data != null)
            {
                var index = StringPool.Add(name);
                bone = data.GetBondByName(index);
            }
            return bone;
        }

        /// <summary>
        /// Repeats Refresh's rebinding for any transform; parent must not be null, because its
        /// components are read.
        /// </summary>
        public static void ChangeSkinnedBones(Transform trans, Transform parent)
        {
            if (!trans)
                return;
            var smr = trans.GetComponentInChildren<SkinnedMeshRenderer>();
            if (!smr)
                return;

            var smrData = smr.GetComponent<SkinnedMeshRendererData>();
            var roleBondData = parent.GetComponent<RoleBondData>();

            var rootBone = GetBoneByRoleData(smrData ? smrData.rootBoneName : smr.rootBone.name, roleBondData);
            if (rootBone == null)
                smr.rootBone = GetBoneByRoleData("1003", roleBondData);
            else
                smr.rootBone = rootBone;

            var boneNames = smrData ? smrData.boneNames : SkinnedMeshRendererData.GetBoneNames(smr);
            if (boneNames == null)
                boneNames = new string[0];

            var bones = new Transform[boneNames.Length];
            for (var i = 0; i < bones.Length; i++)
            {
                var bondBone = GetBoneByRoleData(boneNames[i], roleBondData);

                if (bondBone == null)
                    bones[i] = SkinnedMeshRendererData.GetBone(parent, boneNames[i]);
                else
                    bones[i] = bondBone;
            }
            smr.bones = bones;
        }

        /// <summary>
        /// Only stops a pending load; unlike the base Destroy, it leaves the model in place.
        /// </summary>
        public override void Destroy()
        {
            StopLoad();

        }
    }
}
