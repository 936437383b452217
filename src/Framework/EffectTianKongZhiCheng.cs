using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

namespace Framework
{
    /// <summary>
    /// The sky-city billboards: one instanced draw of mesh at each of the instances' transforms, with
    /// the shared look of shareInfo and a colour per instance, kept in the common effect buffer while
    /// enabled.
    /// </summary>
    public class EffectTianKongZhiCheng : MonoBehaviour
    {
        [Serializable]
        public class TianKongZhiChengShareInfo
        {
            public Texture texture;
            public Color mainColor = Color.white;
            public CullMode cullMode = CullMode.Off;
            public BlendMode srcBlendMode = BlendMode.SrcAlpha;
            public BlendMode dstBlendMode = BlendMode.One;
            public int renderQueue = 3000;
        }

        [Serializable]
        public class TianKongZhiChengProperty
        {
            public List<Vector4> propertyColor = new List<Vector4>();
        }

        private const string bufferName = "TianKongZhiCheng";

        public Mesh mesh;
        public TianKongZhiChengShareInfo shareInfo;
        public TianKongZhiChengProperty property;
        public Transform[] instances;

        private EffectTianKongZhiChengRender render = new EffectTianKongZhiChengRender();

        private void OnEnable()
        {
            render.InitMesh(mesh, shareInfo);
            Matrix4x4[] matrices = new Matrix4x4[instances.Length];
            for (int i = 0; i < instances.Length; i++)
            {
                matrices[i] = instances[i].localToWorldMatrix;
            }
            render.InitPos(matrices);
        }

        private void Update()
        {
            render.UpdateCommandBuffer(GetInstanceID(), bufferName, property);
        }

        private void OnDisable()
        {
            render.ResetCommandBuffer(GetInstanceID(), bufferName);
        }
    }
}
