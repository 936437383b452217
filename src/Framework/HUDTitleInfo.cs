using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// Head-up title of one character (m_tf): Lua builds it between BeginTitle and EndTitle from
    /// text lines, icons, a background and a blood bar. It keeps what is drawn above the character;
    /// the batcher that draws titles into meshes is not part of this code base, and m_bDirty tells
    /// it that the meshes must be rebuilt.
    /// </summary>
    public class HUDTitleInfo
    {
        struct TitleLine
        {
            public HUDTilteType type;
            public string text;
            public string textRight;
            public Color32 color;
            public Color colorRight;
            public int handle;
        }

        public Transform m_tf;
        public float m_fDistToCamera;
        public bool m_bDirty;

        List<TitleLine> m_lines = new List<TitleLine>();
        bool m_bShowTitle = true;
        bool m_bShowBlood = true;
        bool m_bTitleInMesh;
        bool m_bBloodInMesh;
        float m_fOffsetY;
        int m_nBgHandle;
        Color m_bgColor;
        /// <summary>
        /// -1 means no meridian number is shown.
        /// </summary>
        int m_nMeridianNumber = -1;
        HUDBloodType m_bloodType = HUDBloodType.Blood_None;
        HUDTilteType m_bloodTitleType;
        float m_fBloodPos;
        float m_fBloodTimeBkPos;
        bool m_bBloodActive = true;

        /// <summary>
        /// Only lines and background are reset. Blood settings, meridian number, offset and show
        /// flags survive a rebuild.
        /// </summary>
        public void BeginTitle()
        {
            m_lines.Clear();
            m_nBgHandle = 0;
            EraseSpriteFromMesh();
        }

        public void EndTitle()
        {
            // A title is drawn only when shown and holding at least one line. Blood is drawn only
            // when shown and given a type.
            m_bTitleInMesh = m_bShowTitle && m_lines.Count > 0;
            m_bBloodInMesh = m_bShowBlood && m_bloodType != HUDBloodType.Blood_None;
            m_bDirty = true;
        }

        public void PushTitle(string str, HUDTilteType type, int handle)
        {
            PushCustomColorTitle(str, type, Color.white, handle);
        }

        /// <summary>Adds a line in one colour and returns its index in the title.</summary>
        public int PushCustomColorTitle(string str, HUDTilteType type, Color32 textColor, int handle)
        {
            m_lines.Add(new TitleLine { type = type, text = str, color = textColor, handle = handle });
            // The index stays valid only until the next BeginTitle clears the lines.
            return m_lines.Count - 1;
        }

        public void PushAloneColorTitle(string strLeft, string strRight, HUDTilteType type, Color32 colorLeft, Color colorRight)
        {
            // This line has no handle and keeps handle 0.
            m_lines.Add(new TitleLine { type = type, text = strLeft, textRight = strRight, color = colorLeft, colorRight = colorRight });
        }

        public void PushIcon(HUDTilteType type, int handle)
        {
            // An icon line carries no text.
            m_lines.Add(new TitleLine { type = type, handle = handle });
        }

        public void PushTitleBg(int handle, Color color)
        {
            m_nBgHandle = handle;
            m_bgColor = color;
        }

        public void PushBlood(HUDBloodType type, HUDTilteType titleType, float hp, float maxHP)
        {
            m_bloodType = type;
            m_bloodTitleType = titleType;
            // Both bar positions start at the same ratio; hp 30 of maxHP 120 gives 0.25. A maxHP
            // of 0 or less gives 0.
            m_fBloodPos = m_fBloodTimeBkPos = maxHP > 0 ? Mathf.Clamp01(hp / maxHP) : 0;
        }

        public HUDBloodType GetBloodType()
        {
            return m_bloodType;
        }

        public void SetBloodPos(float pos)
        {
            // Unlike PushBlood, the value is stored as given, without clamping.
            m_fBloodPos = pos;
            m_bDirty = true;
        }

        public void SetBloodTimeBkPos(float pos)
        {
            m_fBloodTimeBkPos = pos;
            m_bDirty = true;
        }

        public void SetBloodActive(bool ifActive)
        {
            m_bBloodActive = ifActive;
            m_bDirty = true;
        }

        public void ShowMeridianNumber(int number)
        {
            m_nMeridianNumber = number;
            m_bDirty = true;
        }

        public void HideMeridianNumber()
        {
            m_nMeridianNumber = -1;
            m_bDirty = true;
        }

        public void ShowTitle(bool bShow)
        {
            m_bShowTitle = bShow;
            // The in-mesh flag is recomputed from the current lines, so this takes effect without
            // calling EndTitle.
            m_bTitleInMesh = bShow && m_lines.Count > 0;
            m_bDirty = true;
        }

        public void ShowBloodTitle(bool bShow)
        {
            m_bShowBlood = bShow;
            m_bBloodInMesh = bShow && m_bloodType != HUDBloodType.Blood_None;
            m_bDirty = true;
        }

        public void SetOffsetY(float y)
        {
            m_fOffsetY = y;
            m_bDirty = true;
        }

        public void OnScale()
        {
            m_bDirty = true;
        }

        public void EraseSpriteFromMesh()
        {
            m_bTitleInMesh = false;
            m_bDirty = true;
        }

        public void EraseBloodSpriteFromMesh()
        {
            m_bBloodInMesh = false;
            m_bDirty = true;
        }

        public void Clear()
        {
            // BeginTitle runs first, then the blood type goes back to none, so the next EndTitle
            // draws no blood until PushBlood is called again.
            BeginTitle();
            m_bloodType = HUDBloodType.Blood_None;
            m_nMeridianNumber = -1;
            EraseBloodSpriteFromMesh();
        }

        public void OnRelease()
        {
            Clear();
            // The transform is dropped only after clearing, so the final dirty state still refers
            // to a cleared title.
            m_tf = null;
        }
    }
}
