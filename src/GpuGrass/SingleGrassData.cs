/*
 * Gives one grass renderer its UV start and UV scale through a material property block, using the
 * same shader property names that GrassSceneData sets per instance. ExecuteInEditMode makes it
 * apply in the editor too.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace GpuGrass
{
    [ExecuteInEditMode]
    public class SingleGrassData : MonoBehaviour
    {
        public short index = 0;
        public Vector2 uvoffset;

        public Renderer RendererObj;
        private void Awake()
        {
            Refresh();
        }

        private void OnEnable()
        {
            Refresh();
        }

        /// <summary>
        /// Falls back to the first MeshRenderer found in children. Each call sets a new block
        /// holding only these two floats, replacing any block set earlier.
        /// </summary>
        public void Refresh()
        {
            if (!RendererObj)
            {
                RendererObj = GetComponentInChildren<MeshRenderer>();
            }
       
            if (RendererObj)
            {
                var materialPropertyBlock = new MaterialPropertyBlock();
                materialPropertyBlock.SetFloat("_UVXStart", uvoffset.x);
                materialPropertyBlock.SetFloat("_UVXScal", uvoffset.y);
                // 将更改应用于材质
                RendererObj.SetPropertyBlock(materialPropertyBlock);
              
            }
      
        }
        
    }
}
