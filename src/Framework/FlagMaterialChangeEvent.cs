/*
 * Keeps a static list of flag transforms and retextures them with one shared logo.
 * SetWarAllianceTexture stores the logo as the only texture to pack. UpdateFlagMaterial packs it
 * into a new power-of-two atlas, remaps the flag mesh's UVs from their own bounding box into the
 * packed rect, and swaps the atlas onto the renderer's material, destroying the atlas it replaces.
 * UpdateAllFlagMaterial does this for every registered flag once a logo exists.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    public static class FlagMaterialChangeEvent
    {
        private static List<Transform> m_flags = new List<Transform>();
        private static List<Texture2D> m_textures = new List<Texture2D>();
        private static HashSet<Texture2D> m_atlases = new HashSet<Texture2D>();
        public static Texture2D m_logo;

        private static Vector2[] m_uv;
        public static void AddFlag(Transform t)
        {
            if(!m_flags.Contains(t))
            {
                m_flags.Add(t);
            }
        }

        public static void RemoveFlag(Transform t)
        {
            m_flags.Remove(t);
        }

        public static void ClearFlags()
        {
            m_flags.Clear();
        }

        public static void UpdateAllFlagMaterial()
        { 
            if (m_logo == null)
                return;
            for (int i = 0; i < m_flags.Count; ++i)
            {
                UpdateFlagMaterial(m_flags[i]);
            }
        }

        public static void SetWarAllianceTexture(Texture2D warTexture2D)
        {
            m_logo = warTexture2D;
            m_textures.Clear();
            m_textures.Add(m_logo);
        }

        /// <summary>
        /// Writes the remapped UVs into sharedMesh, so every renderer using that mesh sees them; a
        /// later call reads those remapped values as its input.
        /// </summary>
        public static void UpdateFlagMaterial(Transform flag)
        {
            SkinnedMeshRenderer _meshRenderer = flag.GetComponent<SkinnedMeshRenderer>();
            m_uv = _meshRenderer.sharedMesh.uv;
            Vector2[] uvs = new Vector2[m_uv.Length];
            Texture2D sourceAtlasTex = new Texture2D(Get2Pow(m_logo.width), Get2Pow(m_logo.height));
            Rect[] tempRect = sourceAtlasTex.PackTextures(m_textures.ToArray(), 0);
            int count = 0;

            float x = 1,y = 1;
            float rX = 0,rY = 0;
            // The box starts at min 1 and max 0 before taking the UVs' extremes. Example: UVs from
            // 0.2 to 0.8 give anchorSX 0.2 and width anchorX 0.6, and u = 0.5 maps to the middle
            // of the packed rect.
            foreach(Vector2 pos in m_uv)
            {
                x = x > pos.x ? pos.x : x;
                y = y > pos.y ? pos.y : y;
                rX = rX < pos.x ? pos.x : rX;
                rY = rY < pos.y ? pos.y : rY; 
            }
            float anchorSX = x;
            float anchorSY = y;
            float anchorX = (x + rX) - 2 * anchorSX;
            float anchorY = (y + rY) - 2 * anchorSY;

            foreach(Vector2 pos in m_uv)
            {
                float tempX = (pos.x - anchorSX) / anchorX;
                float tempY = (pos.y - anchorSY) / anchorY;
                float horizontalPos = tempX * 1;
                float verticalPos   = tempY * 1;
                

                uvs[count].x = Mathf.Lerp(tempRect[0].xMin, tempRect[0].xMax, horizontalPos);
                uvs[count].y = Mathf.Lerp(tempRect[0].yMin, tempRect[0].yMax, verticalPos);

                count += 1;
            }

            _meshRenderer.sharedMesh.uv = uvs;

            sourceAtlasTex.filterMode = FilterMode.Point;
            Texture2D oldAtlas = _meshRenderer.material.mainTexture as Texture2D;
            // Only atlases created here and tracked in m_atlases are destroyed, so a texture
            // assigned elsewhere is left alone.
            if (oldAtlas != null && oldAtlas != sourceAtlasTex && m_atlases.Remove(oldAtlas))
            {
                Object.Destroy(oldAtlas);
            }
            m_atlases.Add(sourceAtlasTex);
            _meshRenderer.material.mainTexture = sourceAtlasTex;
        }

        /// <summary>
        /// Returns the smallest power of two strictly greater than into, capped at 1024: 300 gives
        /// 512, 512 gives 1024, 5000 gives 1024.
        /// </summary>
        static int Get2Pow(int into)
        {
            int pow = 1;
            for (int i = 0; i < 10; i++)
            {
                pow *= 2;
                if(pow > into)
                {
                    break;
                }
            }
            return pow;
        }

    }
}
