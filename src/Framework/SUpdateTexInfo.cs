using Framework;
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// 从UI CShowRenderObject迁移而来
    /// </summary>
    public struct SUpdateTexInfo
    {
        /// <summary>
        /// 图集名
        /// </summary>
        public string m_szAssetsName;

        /// <summary>
        /// 素材名
        /// </summary>
        public string m_szSpriteName;

        /// <summary>
        /// Like the two names above, null until assigned.
        /// </summary>
        public string m_szAtlasName;
    }

    /// <summary>
    /// 从UI CShowRenderObject迁移而来
    /// </summary>
    public struct SelecctTexInfo
    {
        /// <summary>
        /// Copying this struct copies the texture reference, not the texture.
        /// </summary>
        public Texture2D m_tex;
        public string m_szSpriteName;
        public string m_szAssetsName;
        public string m_szAtlasName;
        public UISpriteInfo m_sprite;
    }
}
