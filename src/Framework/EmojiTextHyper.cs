/*
 * Extends UI Text so that bracketed tags found in a shared emoji table are drawn as single square
 * quads with atlas coordinates in uv1, <a href=...> links become clickable areas, and text can be
 * cut to a number of lines with a trailing "...". SetVerticesDirty derives two strings, one with
 * link tags removed and one with all rich tags removed, and rebuilds the link records.
 * OnPopulateMesh finds emoji in the tag-free string, builds a first mesh only to measure link
 * boxes from vertex ranges, then builds the final mesh from the string that keeps color and style
 * tags. Clicks test those boxes; FindRichText truncates on request.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Framework
{
    public class EmojiTextHyper : Text, IPointerClickHandler
    {
        /// <summary>
        /// Receives the href value (the text after "href=") of a clicked link.
        /// </summary>
        public VoidOnHrefClick onHrefClick;
        /// <summary>
        /// m_OutputText has every rich tag removed and gives emoji positions; m_OutputText1 keeps
        /// color, bold and italic tags and is what the final mesh is built from.
        /// </summary>
        private string m_OutputText;
        private string m_OutputText1;
        //大表情开关
        const bool EMOJI_LARGE = true;

        /// <summary>
        /// Scratch vertex reused when reading mesh vertices back to build link boxes.
        /// </summary>
        UIVertex vert;
        /// <summary>
        /// Scratch quad; filled corner by corner and handed to AddUIVertexQuad once four corners
        /// are set.
        /// </summary>
        [NonSerialized]
        private readonly UIVertex[] m_TempVerts = new UIVertex[4];
        /// <summary>
        /// One record per link in text order, rebuilt by every GetOutputText call; OnPopulateMesh
        /// fills their boxes and OnPointerClick reads them.
        /// </summary>
        private readonly List<HrefInfo> m_HrefInfos = new List<HrefInfo>();
        /// <summary>
        /// Number of lines the truncation in FindRichText may fill; the width budget is lines times
        /// rectWidth.
        /// </summary>
        public int lines = 1;

        const string suffix = "...";
        /// <summary>
        /// Both set by FindRichText before any width check runs; until then they are zero.
        /// </summary>
        private int suffixWidth;
        private float rectWidth;
        //表情表
        private static Dictionary<string, EmojiInfo> EmojiIndex = null;
        //超链接正则
        static readonly Regex m_HrefRegex = new Regex(@"<a href=([^>\n\s]+)>(.*?)(</a>)", RegexOptions.Singleline);
        //表情正则
        static readonly Regex m_EmojiRegex = new Regex(@"\[[a-z0-9A-Z]+\]", RegexOptions.Singleline);


        /// <summary>
        /// Static, so one builder is shared by every instance; each GetOutputText call empties it
        /// before use.
        /// </summary>
        private static readonly StringBuilder s_TextBuilder = new StringBuilder();


        /// <summary>
        /// Filled by ReplaceColorStr with tag positions in the original text and consumed by
        /// RevertColorText.
        /// </summary>
        private List<ColorText> colorHeadIndex = new List<ColorText>(); 
        private List<ColorText> colorTailIndex = new List<ColorText>();
        private List<EmojiText> emojiIndex     = new List<EmojiText>();
        /// <summary>
        /// Emoji positions after color tags are removed; IsInEmojiFrame reads these.
        /// </summary>
        private List<EmojiText> pureEmojiIndex = new List<EmojiText>();

        /// <summary>
        /// The text assignment leaves the string unchanged because ReplaceLongNum returns its
        /// input. GetOutputText runs twice here; each run clears and rebuilds m_HrefInfos the same
        /// way, so the link records match either string.
        /// </summary>
        public override void SetVerticesDirty()
        {
            base.SetVerticesDirty();
            text = ReplaceLongNum(text);
            m_OutputText1 = GetOutputText(text);
            m_OutputText = ReplaceRichTextNew(GetOutputText(text));
        }

        /// <summary>
        /// Returns true when m_Text does not fit the rect: preferred width beyond sizeDelta.x
        /// unless horizontal overflow is allowed, or preferred height at the rect's width beyond
        /// sizeDelta.y unless vertical overflow is allowed.
        /// </summary>
        private bool AutoLF()
        {

            TextGenerationSettings settings = GetGenerationSettings(Vector2.zero);
            bool isWidthLegal = this.cachedTextGeneratorForLayout.GetPreferredWidth(this.m_Text, settings) / (double)this.pixelsPerUnit <= (double)this.rectTransform.sizeDelta.x
                || horizontalOverflow == HorizontalWrapMode.Overflow;

            settings = GetGenerationSettings(new Vector2(rectTransform.rect.size.x, 0));
            bool isHeightLegal = (cachedTextGeneratorForLayout.GetPreferredHeight(this.m_Text, settings) / (double)this.pixelsPerUnit <= (double)this.rectTransform.sizeDelta.y ||
                verticalOverflow == VerticalWrapMode.Overflow);

           return !(isWidthLegal && isHeightLegal);
        }

        /// <summary>
        /// Fills toFill from replaceStr and leaves m_Text set to it; the caller restores m_Text.
        /// Keys of emojiDic are character indices, so the quad at vertex i is an emoji start when i
        /// / 4 is a key.
        /// </summary>
        private void PopulateUIVertex(VertexHelper toFill, Dictionary<int, EmojiInfo> emojiDic ,string replaceStr)
        {
            m_Text = replaceStr;
            Vector2 size =           rectTransform.rect.size;
            TextGenerationSettings generationSettings = GetGenerationSettings(size);
            cachedTextGenerator.Populate(m_Text, generationSettings);
            Rect rect =              rectTransform.rect;
            Vector2 textAnchorPivot =              GetTextAnchorPivot(alignment);
            Vector2 vector2 = Vector2.zero;
            vector2.x = Mathf.Lerp(rect.xMin, rect.xMax, textAnchorPivot.x);
            vector2.y = Mathf.Lerp(rect.yMin, rect.yMax, textAnchorPivot.y);
            // Difference between the pivot point and its pixel-snapped position; zero when the
            // pivot already sits on a pixel.
            Vector2 vector = PixelAdjustPoint(vector2) - vector2;
            IList<UIVertex> index =              cachedTextGenerator.verts;
            float num =              1f / pixelsPerUnit;
            int count =              index.Count;
            
            toFill.Clear();
            // With a non-zero snap offset every glyph quad is copied, scaled to units and shifted
            // by that offset; emoji entries in emojiDic are not applied on this path.
            if (vector != Vector2.zero)
            {
                for (int i = 0; i < count; ++i)
                {
                    int imageIndex = i % 4;
                    m_TempVerts[imageIndex] = index[i];
                    m_TempVerts[imageIndex].position *= num;
                    m_TempVerts[imageIndex].position.x += vector.x;
                    m_TempVerts[imageIndex].position.y += vector.y;
                    if (imageIndex == 3)
                        toFill.AddUIVertexQuad( m_TempVerts);
                }
            }
            else
            {
                float yCount = 0;
                float hStartWidth = 0;
                float hEndWidth = 0;
                float yLength = 0;
                // yLength holds the bottom y of the line being walked, taken first from vertex 3
                // of the first glyph; a quad whose vertex 0 lies below it starts a new line.
                // hStartWidth is the shift applied to every quad on the current line, hEndWidth
                // the shift carried into the next one. The count check keeps an empty mesh from
                // being indexed.
                if (count > 0)
                {
                    yLength = index[3].position.y;
                }
            
                //添加UIVertex
                for (int i = 0; i < count; ++i)
                {
                    //对文本中的表情进行调整
                    EmojiInfo info; int pos = i / 4;
                    // Only reached at a quad's first vertex, because the vertex index moves to a
                    // new i / 4 only at multiples of four.
                    if (emojiDic.TryGetValue(pos, out info))
                    {
                        // Example: a '[' quad 5 wide and 20 tall gives changeWidth 5 * 2 * 3 = 30,
                        // the right edge moves to 35, overWidth = 35 - 20 = 15, so the final quad
                        // is 20 by 20; the size ends up set by the glyph height alone.
                        float changeWidth = (index[i+1].position.x - index[i].position.x) *2 * 3f;
                        // Corners go in reverse, so the added quad runs bottom-left, bottom-right,
                        // top-right, top-left, matching the uv1 corners set below.
                        m_TempVerts[3] = index[i+0];                 //顶点向量
                        m_TempVerts[2] = index[i + 1];
                        m_TempVerts[1] = index[i + 2];
                        m_TempVerts[0] = index[i + 3];
                        m_TempVerts[2].position = m_TempVerts[2].position + new Vector3(changeWidth,0,0);
                        m_TempVerts[1].position = m_TempVerts[1].position + new Vector3(changeWidth, 0, 0);
                        
                      

                        
                        float betweenWidth = m_TempVerts[2].position.x - m_TempVerts[3].position.x;
                        float bwTempWidth = m_TempVerts[2].position.y - m_TempVerts[1].position.y;
                        float overWidth = betweenWidth - bwTempWidth;
                        m_TempVerts[2].position = m_TempVerts[2].position - new Vector3(overWidth, 0, 0);
                        m_TempVerts[1].position = m_TempVerts[1].position - new Vector3(overWidth, 0, 0);


                        float offset = 0;
                     
                        // Same new-line test as for plain glyphs, done before the shift for this
                        // emoji is chosen.
                        if (index[i].position.y < yLength)//检查换行
                        {
                            hStartWidth = hEndWidth;
                            hEndWidth = 0;
                            yLength = index[i+3].position.y;
                        }
                        // Taken before the loop below adds this tag's own collapsed width, so the
                        // emoji moves only by what earlier tags freed on its line.
                        offset = hStartWidth;

                        int diValue = 0;
                        // Walks the tag's characters from last to second. The first one found
                        // whose bottom is level with the tag's first character ends the loop and
                        // adds the gap between its right edge and the emoji's right edge to
                        // hStartWidth, so later glyphs on the line close up behind the square.
                        // Characters below that line, where the tag wrapped, leave diValue at the
                        // vertex index of the earliest wrapped one.
                        for (int j = info.len - 1; j > 0; j--)
                        {
                            int diIndex = i + j * 4 + 3;
                           
                            if (index.Count > diIndex && index[diIndex].position.y >= index[i + 3].position.y)
                            {
                                hStartWidth += index[i + j * 4 + 1].position.x - m_TempVerts[2].position.x;
                                break;
                            }
                            diValue = (i + 4 * j);
                        }
                        // When part of the tag wrapped, hEndWidth becomes the x distance from the
                        // first wrapped character to the character after the tag, to be pulled
                        // back once the next line starts; the bound check skips this for a tag at
                        // the end of the text.
                        if (diValue > 0)
                        {
                            int d2Value = i + info.len * 4;
                            if (d2Value < index.Count)
                            {
                                hEndWidth = index[d2Value].position.x - index[diValue].position.x;
                            }
                        }

                        

                        // Applies the line shift, then converts from pixels to units by
                        // multiplying by 1 / pixelsPerUnit.
                        for (int k = 0; k < 4; k++)
                        {
                            m_TempVerts[k].position = m_TempVerts[k].position - new Vector3(offset, 0, 0);
                            m_TempVerts[k].position *= num;
                        }

                        //UV坐标
                        float uvOffset = emojiDic[pos].size / 32f / 2;
                        // uv1 spans the table's x to x + size and y to y + size, inset on each
                        // side by size / 64; size 32 gives an inset of 0.5, so x + 0.5 to x +
                        // 31.5. The glyph UVs in uv0 stay as generated.
                        m_TempVerts[0].uv1 = new Vector2(emojiDic[pos].x + uvOffset, emojiDic[pos].y + uvOffset);  //(0,1)

                        m_TempVerts[1].uv1 = new Vector2(emojiDic[pos].x - uvOffset + emojiDic[pos].size, emojiDic[pos].y +  uvOffset);//(1,1)

                        m_TempVerts[2].uv1 = new Vector2(emojiDic[pos].x - uvOffset + emojiDic[pos].size, emojiDic[pos].y - uvOffset + emojiDic[pos].size);//(1,0)

                        m_TempVerts[3].uv1 = new Vector2(emojiDic[pos].x + uvOffset, emojiDic[pos].y - uvOffset + emojiDic[pos].size);//(0,0)


                    

                        toFill.AddUIVertexQuad(m_TempVerts);
                        // Skips the remaining vertices of the tag's characters so the whole tag
                        // adds only this one quad; the loop's ++i then lands on the first vertex
                        // of the character after the tag.
                        i += info.len * 4 - 1;
                    }
                    else
                    {
                        int imageIndex = i % 4;
                        // Tested only on a quad's first vertex so all four corners of a glyph get
                        // the same shift.
                        if (imageIndex ==0 && index[i].position.y < yLength)//检查换行
                        {
                            yLength = index[i + 3].position.y;
                            hStartWidth = hEndWidth;
                            hEndWidth = 0;
                        }
                        m_TempVerts[imageIndex] = index[i];
                        m_TempVerts[imageIndex].position -= new Vector3(hStartWidth, 0.0f, 0f);
                        m_TempVerts[imageIndex].position *= num;
                    
                        if (imageIndex == 3)
                            toFill.AddUIVertexQuad( m_TempVerts);
                    }
                }
            }
        }
        #region MyRegion

        /// <summary>
        /// Builds the static table once, for all instances, while EmojiIndex is null. The first
        /// line of emoji.txt is skipped; every other non-empty line is split on tabs, column 1 is
        /// the key looked up with the full bracketed match text, and columns 3 to 5 give x, y and
        /// size parsed with the invariant culture. A repeated key makes Dictionary.Add throw.
        /// </summary>
        static void LoadEmojiIndex()
        {
            if (object.ReferenceEquals(EmojiIndex, null))
            {
                EmojiIndex = new Dictionary<string, EmojiInfo>();
                TextAsset ta = ResourceManager.LoadAsset("EmojiText/emoji.txt", typeof(TextAsset), -1).res as TextAsset;

                string[] lines = ta.text.Split('\n');
                for (int i = 1; i < lines.Length; ++i)
                {
                    string lstr = lines[i];
                    if (!String.IsNullOrEmpty(lstr))
                    {
                        string[] larray = lstr.Split('\t');
                        EmojiInfo info;
                        info.x = float.Parse(larray[3], CultureInfo.InvariantCulture);
                        info.y = float.Parse(larray[4], CultureInfo.InvariantCulture);
                        info.size = float.Parse(larray[5], CultureInfo.InvariantCulture);
                        info.len = 0; //无用字段
                        EmojiIndex.Add(larray[1], info);
                    }
                }
            }                                                                                                                                                     
        }

        /// <summary>
        /// Both passes read emoji positions from m_OutputText, so SetVerticesDirty must have run
        /// first. The first mesh is built only to measure link boxes; the second clears it and is
        /// what gets drawn.
        /// </summary>
        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            if (font == null)
                return;
            //表情解析
            LoadEmojiIndex();
            // Maps a character index to its table entry; left empty when rich text is off, so no
            // quad is treated as an emoji.
            Dictionary<int, EmojiInfo> EmojiPos = new Dictionary<int, EmojiInfo>();

            if (supportRichText)
            {
                MatchCollection mc;                                                                              

                if (AutoLF())
                {
                    mc = m_EmojiRegex.Matches(m_OutputText);

                }
                else
                {
                    mc = m_EmojiRegex.Matches(m_OutputText);
                }
                // Match indices are positions in m_OutputText, which has no rich text tags, so
                // they count quads.
                for (int i = 0; i < mc.Count; ++i)
                {
                    EmojiInfo info;
                    if (EmojiIndex.TryGetValue(mc[i].Value, out info))
                    {
                        // info is a copy of the struct, so setting len leaves the table entry
                        // unchanged; len is the tag's character count, 4 for "[12]".
                        info.len = mc[i].Length;
                        // Regex matches do not overlap, so every key added here is distinct.
                        EmojiPos.Add(mc[i].Index, info);
                    }
                }
            }
              
            //构建网格
            m_DisableFontTextureRebuiltCallback = true;
            // PopulateUIVertex overwrites m_Text; it is put back at the end so the text property
            // still returns the caller's string.
            string originText = m_Text;
            PopulateUIVertex(toFill, EmojiPos ,ReplaceRichTextNew( m_OutputText));   
            //扩大可点击区域
            if (m_HrefInfos.Count > 0)
            {
                for(int i = 0; i < m_HrefInfos.Count; i++)
                {
                    // Boxes are rebuilt on every mesh build. Vertices newStartIndex up to
                    // newEndIndex are scanned; one whose x lies left of the current box's minimum
                    // marks a wrap, closes that box and starts a new one, so a link split over two
                    // lines gets two rects. A link starting past the last vertex gets none.
                    m_HrefInfos[i].boxes.Clear();
                    int gStartIndex = m_HrefInfos[i].newStartIndex;
                    int gEndIndex  = m_HrefInfos[i].newEndIndex;
                    if (gStartIndex < toFill.currentVertCount)
                    {
                        toFill.PopulateUIVertex(ref vert, gStartIndex);
                        var pos = vert.position;
                        var bounds = new Bounds(pos, Vector3.zero);
                        for (int j = gStartIndex + 1; j < gEndIndex; ++j)
                        {
                            if (j >= toFill.currentVertCount)
                            {
                                break;
                            }
                            toFill.PopulateUIVertex(ref vert, j);
                            pos = vert.position;
                            if(pos.x < bounds.min.x)
                            {
                                m_HrefInfos[i].boxes.Add(new Rect(bounds.min,bounds.size));
                                bounds = new Bounds(pos, Vector3.zero);
                            }
                            else
                            {
                                bounds.Encapsulate(pos);
                            }
                        }
                        m_HrefInfos[i].boxes.Add(new Rect(bounds.min, bounds.size));
                    }
                }
            }
            // The same emoji positions are found again for the final pass.
            EmojiPos.Clear();
            if (supportRichText)
            {
                MatchCollection mc;

                if (AutoLF())
                {
                    mc = m_EmojiRegex.Matches(m_OutputText);
                }
                else
                {
                    mc = m_EmojiRegex.Matches(m_OutputText);
                }

                for (int i = 0; i < mc.Count; ++i)
                {
                    EmojiInfo info;
                    if (EmojiIndex.TryGetValue(mc[i].Value, out info))
                    {
                        info.len = mc[i].Length;
                        EmojiPos.Add(mc[i].Index, info);
                    }
                }
            }
            // The final mesh uses m_OutputText1, which keeps rich text tags for Unity to parse; tags
            // make no vertices, so emoji positions are taken from m_OutputText, the text without them.
            PopulateUIVertex(toFill, EmojiPos, m_OutputText1);
            // The flag is set only for the duration of mesh building.
            m_Text = originText;
            m_DisableFontTextureRebuiltCallback = false;
        }

        /// <summary>
        /// Returns outputText with every &lt;a href=...&gt;text&lt;/a&gt; replaced by its inner
        /// text and every space turned into U+00A0, and refills m_HrefInfos with one record per
        /// link, Ids 0, 1, 2 in order. Null or empty input returns "" with no links.
        /// </summary>
        protected virtual string GetOutputText(string outputText)
        {
            s_TextBuilder.Length = 0;
            m_HrefInfos.Clear();
            if (String.IsNullOrEmpty(outputText))
            {
                return  ""; 
            }
              
            s_TextBuilder.Remove(0, s_TextBuilder.Length);

            var indexText = 0;
            var index = 0;

            var emojiCount = 0;
            var _hrefId = 0;
            // Each pass appends the text before the link, then the link's inner text; indexText
            // marks where the next unused part of outputText starts.
            foreach (Match match in m_HrefRegex.Matches(outputText))
            {
                HrefInfo hrefInfo = new HrefInfo();
                string resText = outputText.Substring(indexText, match.Index - indexText);
             
                int emojiCount1 = 0;
                //表情标签计数
                LoadEmojiIndex();
                foreach (Match m in m_EmojiRegex.Matches(resText))
                {
                    // A tag in the table is drawn as one quad: the vertices of its other
                    // characters are not in the mesh.
                    if (!EmojiIndex.ContainsKey(m.Value)) continue;
                    // A table tag collapses to one quad, dropping (length - 1) * 4 vertices, 12
                    // for "[12]". emojiCount sums over all segments for startIndex and endIndex;
                    // emojiCount1 covers only this segment for the running index.
                    emojiCount += (m.Length - 1) * 4;
                    emojiCount1 += (m.Length - 1) * 4;
                }
              
                s_TextBuilder.Append(resText);
                // Counts four vertices per builder character, with rich tags still included;
                // OnPopulateMesh reads newStartIndex and newEndIndex instead.
                int startIndex = s_TextBuilder.Length * 4 - emojiCount;
                s_TextBuilder.Append(match.Groups[2].Value);
                int endIndex = s_TextBuilder.Length * 4 - emojiCount;

                hrefInfo.startIndex = startIndex;
                hrefInfo.endIndex = endIndex;

                // Example: the segment "ab[12]" with "[12]" in the table has 6 characters, 24
                // vertices, minus 12, so the link starts at vertex 12; link text "go" then ends at
                // 20.
                index = index + (ReplaceNoSpaceRichText(resText).Length * 4 - emojiCount1);
                int newStartIndex = index;
                // Link text counts four vertices per character with no emoji or tag adjustment.
                index = index + match.Groups[2].Value.Length * 4;
                int newEndIndex = index;
               
                hrefInfo.newStartIndex = newStartIndex;
                hrefInfo.newEndIndex = newEndIndex;

                hrefInfo.name = match.Groups[1].Value;
                hrefInfo.Id = _hrefId;
                _hrefId += 1;

                m_HrefInfos.Add(hrefInfo);

                indexText = match.Index + match.Length;


            }
            s_TextBuilder.Append(outputText.Substring(indexText, outputText.Length - indexText));

            return s_TextBuilder.ToString().Replace(" ", "\u00A0");
        }


        /// <summary>
        /// Removes color, link, bold and italic tags, then every newline, tab, carriage return and
        /// space.
        /// </summary>
        private string ReplaceRichText(string str)
        {
            str = Regex.Replace(str, "<color=(.+?)>", "");
            str = str.Replace("</color>", "");
            str = Regex.Replace(str, "<a href=(.+?)>", "");
            str = str.Replace("</a>", "");
            str = str.Replace("<b>", "");
            str = str.Replace("</b>", "");
            str = str.Replace("<i>", "");
            str = str.Replace("</i>", "");
            str = str.Replace("\n", "");
            str = str.Replace("\t", "");
            str = str.Replace("\r", "");
            str = str.Replace(" ", "");
            return str;
        }
        /// <summary>
        /// Same tag removal, but spaces stay; GetOutputText uses it to count the quads before a
        /// link.
        /// </summary>
        private string ReplaceNoSpaceRichText(string str)
        {
            str = Regex.Replace(str, "<color=(.+?)>", "");
            str = str.Replace("</color>", "");
            str = Regex.Replace(str, "<a href=(.+?)>", "");
            str = str.Replace("</a>", "");
            str = str.Replace("<b>", "");
            str = str.Replace("</b>", "");
            str = str.Replace("<i>", "");
            str = str.Replace("</i>", "");
            str = str.Replace("\n", "");
            str = str.Replace("\t", "");
            str = str.Replace("\r", "");
            return str;
        }
        /// <summary>
        /// Removes only the color, link, bold and italic tags and keeps all whitespace; this builds
        /// m_OutputText.
        /// </summary>
        private string ReplaceRichTextNew(string str)
        {
            str = Regex.Replace(str, "<color=(.+?)>", "");
            str = str.Replace("</color>", "");
            str = Regex.Replace(str, "<a href=(.+?)>", "");
            str = str.Replace("</a>", "");
            str = str.Replace("<b>", "");
            str = str.Replace("</b>", "");
            str = str.Replace("<i>", "");
            str = str.Replace("</i>", "");
            return str;
        }
        /// <summary>
        /// Returns its input unchanged.
        /// </summary>
        private string ReplaceLongNum(string str)
        {
            return str;
        }

        /// <summary>
        /// The event system's click: a click inside a link hands its name to onHrefClick.
        /// </summary>
        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            // The public method returns "" when no box was hit; the delegate runs only for a
            // non-empty name and a subscriber.
            string href = OnPointerClick(eventData);
            if (href != "" && onHrefClick != null) onHrefClick(href);
        }

        /// <summary>
        /// 超链接点击检测
        /// </summary>
        /// <param name="eventData"></param>
        /// <returns></returns>
        public string OnPointerClick(PointerEventData eventData)
        {
            Vector2 lp;
            // Converts the press into the rect's local space using the camera that pressed, the
            // space the boxes were measured in.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, eventData.position, eventData.pressEventCamera, out lp);
            // The first link in m_HrefInfos order with a box containing the point wins.
            foreach(var hinfo in m_HrefInfos)
            {
                var boxes = hinfo.boxes;
                for (var i = 0; i < boxes.Count; ++i)
                {
                    if (boxes[i].Contains(lp))
                    {
                        return hinfo.name;
                    }
                }
            }
            return "";
        }
        #endregion

        /// <summary>
        /// Depends on ReplaceColorStr having filled pureEmojiIndex. The range is inclusive at both
        /// ends, so the position just past a tag also counts: "[12]" at 3 covers 3 through 7.
        /// </summary>
        bool IsInEmojiFrame(int removeIndex)
        {
            for(int i = 0; i < pureEmojiIndex.Count; i++)
            {
                if (removeIndex >= pureEmojiIndex[i].index && removeIndex <= (pureEmojiIndex[i].index + pureEmojiIndex[i].emojiText.Length))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns how many color-free characters to keep before the suffix, starting from the
        /// generator's visible count minus one.
        /// </summary>
        private int GetPrintStrFragment(int characterCountVisible)
        {
            string str = ReplaceColorStr(text);
            int printCount = 0;
            int strTemp = characterCountVisible - 1;
            // A cut inside a tag steps back until it is outside. Example: in "ab[12]" a cut at 4
            // moves through 4, 3 and 2 to 1, so printCount is 2 and the kept text is "ab"; no
            // width check follows on this path.
            if(IsInEmojiFrame(strTemp))
            {
                for(;IsInEmojiFrame(strTemp);strTemp --)
                {        
                }
                printCount = strTemp + 1;
            }
            else
            {
                printCount = characterCountVisible - 1;
                if(printCount <= 0)
                {
                    return 0;
                }

                var textRes = str.Substring(0, printCount);
                // Grows while the remaining width after the prefix still exceeds the suffix width;
                // the loop stops on the first length that fails, so the decrement backs up one.
                // When too wide, it shrinks until prefix plus suffix fit. An exact fit keeps the
                // count.
                if (CalculateLengthOfText(textRes) + suffixWidth < lines * rectWidth)
                {//如果宽度小于文本框宽度
                    for (; JudgeMoreWidth(printCount, str); printCount++)
                    {


                    }
                    printCount--;
                }
                else if (CalculateLengthOfText(textRes) + suffixWidth > lines * rectWidth)
                {//如果宽度大于文本框宽度
                    for (; JudgeLessWidth(printCount, str); printCount--)
                    {


                    }
                }
            }
            return printCount;
        }

        /// <summary>
        /// Clears and refills all four lists: color tag positions and digit emoji tags ("[" then
        /// one or two digits then "]") in the original, then emoji positions in the color-free
        /// string it returns. IsInEmojiFrame and RevertColorText both rely on this having run
        /// first.
        /// </summary>
        string ReplaceColorStr(string str)
        {
            colorHeadIndex.Clear();
            colorTailIndex.Clear();
            emojiIndex.Clear();
            pureEmojiIndex.Clear();

            var matches = Regex.Matches(str, @"<color=(.+?)>");
            var endMatches = Regex.Matches(str, @"</color>");
            MatchCollection emojiMatches;
            for (int i = 0; i < matches.Count; i++)
            {
                ColorText c = new ColorText();
                c.index = matches[i].Index;
                c.colorText = matches[i].Value;
                colorHeadIndex.Add(c);
            }
            for (int i = 0; i < endMatches.Count; i++)
            {
                ColorText c = new ColorText();
                c.index = endMatches[i].Index;
                c.colorText = endMatches[i].Value;
                colorTailIndex.Add(c);
            }

            emojiMatches = Regex.Matches(str, @"\[(\d{1,2})\]");
            for (int i = 0; i < emojiMatches.Count; i++)
            {
                EmojiText c = new EmojiText();
                c.index = emojiMatches[i].Index;
                c.emojiText = emojiMatches[i].Value;
                emojiIndex.Add(c);
            }


            str = Regex.Replace(str, "<color=(.+?)>", "");
            str = str.Replace("</color>", "");
            emojiMatches = Regex.Matches(str, @"\[(\d{1,2})\]");

            for (int i = 0; i < emojiMatches.Count; i++)
            {
                EmojiText c = new EmojiText();
                c.index = emojiMatches[i].Index;
                c.emojiText = emojiMatches[i].Value;
                pureEmojiIndex.Add(c);
            }

            return str;
        }
        /// <summary>
        /// Example: original "&lt;color=red&gt;ab&lt;/color&gt;c" cut to "ab" gives
        /// "&lt;color=red&gt;", then a and b, then the closing tag added after the loop,
        /// "&lt;color=red&gt;ab&lt;/color&gt;". Empties the color and emoji lists when done.
        /// </summary>
        string RevertColorText(string pureStr)
        {
            string str = "";
            int emojiCount = 0;
            Map<int, string> mapHead = new Map<int, string>();
            Map<int, string> mapTail = new Map<int, string>();
            Map<int, string> mapEmoji = new Map<int, string>();

            for(int i = 0;i < colorHeadIndex.Count; i++)
            {
                mapHead.Add(colorHeadIndex[i].index, colorHeadIndex[i].colorText);
            }
            for (int i = 0; i < colorTailIndex.Count; i++)
            {
                mapTail.Add(colorTailIndex[i].index, colorTailIndex[i].colorText);
            }
            for (int i = 0; i < emojiIndex.Count; i++)
            {
                mapEmoji.Add(emojiIndex[i].index, emojiIndex[i].emojiText);
            }
            // sizeAdd is the position in the original string that lines up with pureStr[i]; it
            // also moves past each reinserted tag, so positions recorded by ReplaceColorStr keep
            // matching.
            int sizeAdd = 0;        
            for (int i = 0; i < pureStr.Length; i++)
            {
                // A closing tag is checked before an opening one, so "</color><color=...>" between
                // two characters comes back in that order. emojiCount here counts color tags
                // opened and not yet closed.
                if(mapTail.ContainsKey(sizeAdd))
                {
                    
                    str += mapTail[sizeAdd];
                    colorTailIndex.RemoveAt(0);
                    emojiCount--;
                    sizeAdd += mapTail[sizeAdd].Length;
                    
                }
                if (mapHead.ContainsKey(sizeAdd))
                {
                  
                    str += mapHead[sizeAdd];
                    colorHeadIndex.RemoveAt(0);
                    emojiCount++;
                    sizeAdd += mapHead[sizeAdd].Length;

                }
                // Emoji entries are only dropped from the list; the tag characters themselves come
                // from pureStr.
                if(mapEmoji.ContainsKey(sizeAdd))
                {                   
                    emojiIndex.RemoveAt(0);                
                }

                str += pureStr[i].ToString();
                sizeAdd++;
            }
            // Closes every color left open at the cut, taking the closing tag text from the
            // remaining tail entries.
            for(int i = 0; i < emojiCount; i++)
            {
                str += colorTailIndex[i].colorText;
            }
            colorHeadIndex.Clear();
            colorTailIndex.Clear();
            emojiIndex.Clear();
            if(str == "")
            {//不存在颜色标签
                str = pureStr;
            }
            return str;
        }

        /// <summary>
        /// Rewrites text so it fits. Link tags are removed for good, so no link records come from
        /// the text afterwards. When the generator shows fewer characters than the color-free text
        /// holds, it keeps the prefix from GetPrintStrFragment, restores its color tags and appends
        /// "...".
        /// </summary>
        public void FindRichText()
        {
            // Both widths must be set here, before GetPrintStrFragment compares against them.
            suffixWidth = CalculateLengthOfText(suffix);
            // sizeDelta.x is the rect width only when the anchors do not stretch.
            rectWidth = transform.GetComponent<Text>().GetComponent<RectTransform>().sizeDelta.x;

           
            text = ReplaceHrefText(text);//替换调超链接标签
            RectTransform rect = transform.GetComponent<RectTransform>();
            string str = ReplaceColorText(text);
            // Measures with a separate TextGenerator at the rect's current size.
            TextGenerator g = new TextGenerator();

            TextGenerationSettings settings = GetGenerationSettings(rect.rect.size);
            g.Populate(str, settings);

            int characterCountVisible = g.characterCountVisible;
            // When nothing is hidden, text keeps the link-free string.
            if (str.Length <= characterCountVisible)
            {
                return;
            }

            // GetPrintStrFragment fills the lists that RevertColorText then uses, so these calls
            // must stay in this order.
            int visableIndex = GetPrintStrFragment(characterCountVisible);//获得正常文本框显示最大量
            string GarbageStr = str.Substring(0, visableIndex);

            string TextArea = RevertColorText(GarbageStr);

            TextArea += suffix;

            text = TextArea;
        }

        /// <summary>
        /// 判断添加一个字符后的长度和文本框的长度
        /// </summary>
        /// <param name="removeIndex"></param>
        /// <param name="fragment"></param>
        /// <returns></returns>
        bool JudgeMoreWidth(int removeIndex, string fragment = null)
        {
            // True while the first removeIndex characters leave more than the suffix width free in
            // lines times rectWidth; false once removeIndex reaches the string's length.
            string str = fragment != null ? fragment : text;
            if (removeIndex >= str.Length)
            {
                return false;
            }
            var checkWidth = str.Substring(0, removeIndex);
            if (rectWidth * lines - CalculateLengthOfText(checkWidth) > suffixWidth)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 判断后面字符后的长度和文本框的长度
        /// </summary>
        /// <param name="removeIndex"></param>
        /// <param name="fragment"></param>
        /// <returns></returns>
        bool JudgeLessWidth(int removeIndex, string fragment = null)
        {
            // True while the first removeIndex characters plus the suffix exceed lines times
            // rectWidth; false once removeIndex reaches the string's length.
            string str = fragment != null ? fragment : text;
            if (removeIndex >= str.Length)
            {
                return false;
            }
            var checkWidth = str.Substring(0, removeIndex);
            if (suffixWidth + CalculateLengthOfText(checkWidth) > rectWidth * lines)
            {
                return true;
            }
            return false;
        }


        private string ReplaceHrefText(string str)
        {
            str = Regex.Replace(str, "<a href=(.+?)>", "");
            str = str.Replace("</a>", "");
            return str;
        }
        private string ReplaceColorText(string str)
        {
            str = Regex.Replace(str, "<color=(.+?)>", "");
            str = str.Replace("</color>", "");
            return str;
        }

        /// <summary>
        /// Sums glyph advances in pixels at the component's font size. The characters are first
        /// requested into the font texture so GetCharacterInfo can find them.
        /// </summary>
        int CalculateLengthOfText(string message)
        {
            int totalLength = 0;
            CharacterInfo characterInfo = new CharacterInfo();

            Font font = this.font;
            font.RequestCharactersInTexture(message, this.fontSize, this.fontStyle);

            char[] arr = message.ToCharArray();

            foreach (char c in arr)
            {
                font.GetCharacterInfo(c, out characterInfo, this.fontSize);
                totalLength += characterInfo.advance;
            }
            return totalLength;
        }

        /// <summary>
        /// startIndex and endIndex count vertices in the string with tags still in; newStartIndex
        /// and newEndIndex count them without tags, collapsed emoji included, and bound the vertex
        /// scan for boxes. boxes holds one rect per line the link covers.
        /// </summary>
        private class HrefInfo
        {
            public int Id;
            public int startIndex;
            public int endIndex;
            public int newStartIndex;
            public int newEndIndex;
            public string name;
            public readonly List<Rect> boxes = new List<Rect>();
        }

        /// <summary>
        /// Position of a color tag in the original string and the tag's own text.
        /// </summary>
        private class ColorText
        {
            public int index;
            public string colorText;
        }


        /// <summary>
        /// Position of an emoji tag and its text, in the original or in the color-free string
        /// depending on which list holds it.
        /// </summary>
        private class EmojiText
        {
            public int index;
            public string emojiText;
        }
        

        

        /// <summary>
        /// x, y and size come from the table and place the emoji in atlas coordinates; len is set
        /// for each match to the tag's length.
        /// </summary>
        private struct EmojiInfo
        {
            public float x;
            public float y;
            public float size;
            public int len;
        }

        /// <summary>
        /// Gets the href value of the clicked link.
        /// </summary>
        public delegate void VoidOnHrefClick(string hrefName);
    }
}
