// Stand-in for the Unity engine (a host program, not rebuilt): fonts and text layout. A font is a
// bitmap font: its glyphs (CharacterInfo) are set on it, as a font asset holds them, so its texture
// never has to grow. TextGenerator lays text out for real and simply: one quad of four vertices
// per character (none for a line break or a rich-text tag), glyphs placed by their advance, lines
// wrapped at the width and cut at the height when asked, aligned by the text anchor.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }

    public struct CharacterInfo
    {
        public int index;
        public int advance { get; set; }
        public int minX { get; set; }
        public int maxX { get; set; }
        public int minY { get; set; }
        public int maxY { get; set; }
        public Vector2 uvTopLeft { get; set; }
        public Vector2 uvBottomLeft { get; set; }
        public Vector2 uvBottomRight { get; set; }
        public Vector2 uvTopRight { get; set; }
    }

    public sealed class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }

        /// <summary>
        /// Nothing in this stub raises this event; Unity raises it when a font's texture is
        /// rebuilt.
        /// </summary>
        public static event Action<Font> textureRebuilt;
        public Material material { get; set; }
        public CharacterInfo[] characterInfo { get; set; } = new CharacterInfo[0];
        /// <summary>A bitmap font has no point size of its own.</summary>
        public int fontSize { get { return 0; } }

        /// <summary>A bitmap font holds all its glyphs already: nothing is added to its texture.</summary>
        public void RequestCharactersInTexture(string characters) { }
        public void RequestCharactersInTexture(string characters, int size) { }
        public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }

        public bool GetCharacterInfo(char ch, out CharacterInfo info) { return GetCharacterInfo(ch, out info, 0, FontStyle.Normal); }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size) { return GetCharacterInfo(ch, out info, size, FontStyle.Normal); }
        /// <summary>
        /// Size and style are ignored: the first glyph whose index equals the character is
        /// returned. For a dynamic font, Unity looks the glyph up at that size and style.
        /// </summary>
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            foreach (CharacterInfo c in characterInfo)
            {
                if (c.index != ch) continue;
                info = c;
                return true;
            }
            info = default(CharacterInfo);
            return false;
        }
    }

    public struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public float lineSpacing;
        public bool richText;
        public FontStyle fontStyle;
        public TextAnchor textAnchor;
        public HorizontalWrapMode horizontalOverflow;
        public VerticalWrapMode verticalOverflow;
        public Vector2 generationExtents;
        public Vector2 pivot;
    }

    public sealed class TextGenerator
    {
        /// <summary>
        /// Matched tags are only skipped, never applied, so bold, italic, color and size leave the
        /// output unchanged. Unity's quad tag is not matched, so it is laid out as ordinary
        /// characters.
        /// </summary>
        static readonly Regex s_Tag = new Regex(@"\G</?(b|i|color|size|material)(=[^>]*)?>");
        readonly List<UIVertex> m_Verts = new List<UIVertex>();

        struct Glyph
        {
            public int index;
            public float x;
            public CharacterInfo info;
        }

        public IList<UIVertex> verts { get { return m_Verts; } }
        public int characterCountVisible { get; private set; }

        /// <summary>The lines of glyphs, each with its pen position.</summary>
        static List<List<Glyph>> Layout(string str, TextGenerationSettings settings, out List<float> widths)
        {
            List<List<Glyph>> lines = new List<List<Glyph>> { new List<Glyph>() };
            widths = new List<float> { 0f };
            for (int i = 0; i < str.Length; i++)
            {
                Match tag = settings.richText && str[i] == '<' ? s_Tag.Match(str, i) : null;
                if (tag != null && tag.Success)
                {
                    i += tag.Length - 1;
                    continue;
                }
                CharacterInfo ch = default(CharacterInfo);
                if (str[i] != '\n' && !settings.font.GetCharacterInfo(str[i], out ch, settings.fontSize, settings.fontStyle)) continue;
                int last = lines.Count - 1;
                // Wrapping breaks before whichever glyph would pass the width, even in mid-word;
                // Unity's generator breaks lines at word boundaries where it can.
                if (str[i] == '\n' || settings.horizontalOverflow == HorizontalWrapMode.Wrap && lines[last].Count > 0
                    && widths[last] + ch.advance > settings.generationExtents.x)
                {
                    lines.Add(new List<Glyph>());
                    widths.Add(0f);
                    last++;
                    if (str[i] == '\n') continue;
                }
                lines[last].Add(new Glyph { index = i, x = widths[last], info = ch });
                widths[last] += ch.advance;
            }
            return lines;
        }

        static float LineHeight(TextGenerationSettings settings) { return settings.fontSize * settings.lineSpacing; }

        public bool Populate(string str, TextGenerationSettings settings)
        {
            m_Verts.Clear();
            List<float> widths;
            List<List<Glyph>> lines = Layout(str, settings, out widths);
            Vector2 size = settings.generationExtents;
            float lineHeight = LineHeight(settings);
            int shown = lines.Count;
            if (settings.verticalOverflow == VerticalWrapMode.Truncate && lineHeight > 0f)
                shown = Mathf.Min(shown, Mathf.FloorToInt(size.y / lineHeight + 0.001f));
            characterCountVisible = str.Length;
            for (int k = shown; k < lines.Count && characterCountVisible == str.Length; k++)
                if (lines[k].Count > 0) characterCountVisible = lines[k][0].index;

            int anchor = (int)settings.textAnchor;
            float h = anchor % 3 * 0.5f, v = 1f - anchor / 3 * 0.5f;
            float xMin = -settings.pivot.x * size.x;
            float top = (1f - settings.pivot.y) * size.y - (size.y - shown * lineHeight) * (1f - v);
            for (int k = 0; k < shown; k++)
            {
                float left = xMin + (size.x - widths[k]) * h;
                float baseline = top - (k + 1) * lineHeight;
                foreach (Glyph g in lines[k])
                {
                    CharacterInfo c = g.info;
                    float x = left + g.x;
                    AddVert(x + c.minX, baseline + c.maxY, c.uvTopLeft, settings.color);
                    AddVert(x + c.maxX, baseline + c.maxY, c.uvTopRight, settings.color);
                    AddVert(x + c.maxX, baseline + c.minY, c.uvBottomRight, settings.color);
                    AddVert(x + c.minX, baseline + c.minY, c.uvBottomLeft, settings.color);
                }
            }
            return true;
        }

        void AddVert(float x, float y, Vector2 uv, Color color)
        {
            m_Verts.Add(new UIVertex { position = new Vector3(x, y, 0f), uv0 = uv, color = color });
        }

        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            settings.horizontalOverflow = HorizontalWrapMode.Overflow;
            List<float> widths;
            Layout(str, settings, out widths);
            float max = 0f;
            foreach (float w in widths) max = Mathf.Max(max, w);
            return max;
        }

        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            List<float> widths;
            return Layout(str, settings, out widths).Count * LineHeight(settings);
        }
    }
}
