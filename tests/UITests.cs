/*
 * Exercises the game's custom UI components inside a disposable Game host, checking the meshes,
 * transforms, materials and callbacks each one produces after one or more Game.Step frames. Two
 * helpers make scene-like objects: Build sets a component's fields while its object is inactive
 * and then activates it, and UIObject gives a RectTransform. BitmapFont and DigitAtlas supply
 * glyphs and sprites of known size, so expected vertex positions and UVs can be worked out by
 * hand. Tests that raise Time.timeScale, change CultureInfo.CurrentCulture or change the render
 * scale set it back afterwards, because those values are global.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class UITests
{
    /// <summary>A bitmap font: each glyph 10 wide (advance), 14 high above a 2 deep descent, its UVs a column of the texture.</summary>
    static Font BitmapFont(string chars)
    {
        // Texture and material are made here because labels read the font's material texture, and
        // one test checks that a custom material receives it.
        Font font = new Font("bitmap") { material = new Material(Shader.Find("UI/Font")) { mainTexture = new Texture2D(128, 16) } };
        // Glyph i's UVs span u from i/10 to (i+1)/10, so in "ab.c" the 'b' starts at u 0.1. Its
        // quad runs from x 1 to 9 and from y -2 to 12.
        font.characterInfo = chars.Select((c, i) => new CharacterInfo
        {
            index = c, advance = 10, minX = 1, maxX = 9, minY = -2, maxY = 12,
            uvTopLeft = new Vector2(i / 10f, 1), uvTopRight = new Vector2((i + 1) / 10f, 1),
            uvBottomLeft = new Vector2(i / 10f, 0), uvBottomRight = new Vector2((i + 1) / 10f, 0),
        }).ToArray();
        return font;
    }

    /// <summary>An object as a scene or prefab holds it: components added and set while inactive, then activated.</summary>
    static T Build<T>(string name, Action<T> set, Transform parent = null) where T : Component
    {
        // The object starts inactive so that components run their enable logic only after set has
        // filled their fields, the same order a loaded prefab gives.
        GameObject go = new GameObject(name);
        go.SetActive(false);
        if (parent != null) go.transform.SetParent(parent, false);
        T c = go.AddComponent<T>();
        set(c);
        go.SetActive(true);
        return c;
    }

    [Fact]
    public void ABitmapLabelBuildsOutlineQuadsTwoColoursAndLines()
    {
        // Disposing the Game at the end of the using block discards the scene this test builds.
        using (Game game = new Game())
        {
            // The fourth character gets UV column 3, so the '.' and 'c' used later by SetTwoColTex
            // have their own glyph slots.
            Font font = BitmapFont("ab.c");
            CSLabel label = Build<CSLabel>("Label", l =>
            {
                l.font = font;
                l.IsoutLine = true;
                l.OutlineDelta = new Vector2(2, 2);
                l.OutColor = Color.black;
                // Anchor 1 leaves the first glyph unshifted: vertex 32 below sits at x 1, the
                // glyph's own minX.
                l.anchor = 1;
                l.text = "ab";
            });
            game.Step();
            Mesh mesh = label.GetComponent<MeshFilter>().sharedMesh;
            // Five copies of the text, four outline offsets plus the main one, times two glyphs
            // times four vertices gives 40. Each copy therefore takes 8 vertices.
            Assert.Equal(5 * 2 * 4, mesh.vertexCount);
            Assert.Equal(5 * 2 * 6, mesh.triangles.Length);
            // The first outline copy is shifted by +OutlineDelta, so the top-left corner (1, 12)
            // becomes (3, 14).
            Assert.Equal(new Vector3(1 + 2, 12 + 2), mesh.vertices[0]);
            // Vertex 26 is in the fourth copy (8 vertices each) and is the bottom-right of its
            // first glyph, (9, -2), shifted by -2 on both axes.
            Assert.Equal(new Vector3(9 - 2, -2 - 2), mesh.vertices[3 * 8 + 2]);
            // The main, unshifted copy comes last, at vertex 32, so it draws over the outline
            // copies.
            Assert.Equal(new Vector3(1, 12), mesh.vertices[4 * 8]);
            Assert.Equal(Color.black, mesh.colors[0]);
            Assert.Equal(Color.white, mesh.colors[4 * 8]);
            // Vertex 36 is the top-left of the main copy's 'b', and 'b' sits in UV column 1, hence
            // u 0.1.
            Assert.Equal(new Vector2(0.1f, 1), mesh.uv[4 * 8 + 4]);
            // Two glyphs of advance 10 make a width of 20, and half of that is 10.
            Assert.Equal(10f, label.HalfWidth);
            Assert.Equal("Unlit/Text", label.GetComponent<MeshRenderer>().sharedMaterial.shader.name);

            // The two parts join into three glyphs, "a.c". The first part takes the first colour
            // and the rest takes the second.
            label.SetTwoColTex("a", ".c", Color.green, Color.yellow);
            game.Step();
            mesh = label.GetComponent<MeshFilter>().sharedMesh;
            // There are now 12 vertices per copy, so the main copy begins at vertex 48. Its first
            // glyph is green, and the glyphs starting at 52 and 56 are yellow.
            Assert.Equal(5 * 3 * 4, mesh.vertexCount);
            Assert.Equal(Color.green, mesh.colors[4 * 12]);
            Assert.Equal(Color.yellow, mesh.colors[4 * 12 + 4]);
            Assert.Equal(Color.yellow, mesh.colors[4 * 12 + 8]);

            CSLabel plain = Build<CSLabel>("Plain", l => { l.font = font; l.OutlineDelta = new Vector2(3, 3); l.text = "ab"; });
            game.Step();
            mesh = plain.GetComponent<MeshFilter>().sharedMesh;
            // Without IsoutLine the OutlineDelta is ignored, leaving two bare glyph quads.
            Assert.Equal(8, mesh.vertexCount);
            // The default anchor centres the text: its width of 20 moves every x left by 10, so
            // minX 1 becomes -9.
            Assert.Equal(new Vector3(1 - 10, 12), mesh.vertices[0]);

            CSLabel template = Build<CSLabel>("Line", l => l.font = font);
            // Each line of text goes into a clone of the template. The clones are the CSLabel
            // children found below, and the template itself is deactivated.
            CSMultiLabel multi = Build<CSMultiLabel>("Multi", m => { m.template = template; m.SpaceY = 20; m.text = "ab\nc\n."; });
            game.Step();
            CSLabel[] lines = multi.GetComponentsInChildren<CSLabel>();
            Assert.False(template.gameObject.activeSelf);
            Assert.Equal(new[] { "ab", "c", "." }, lines.Select(l => l.text));
            // With SpaceY 20 and three lines at the default vertical anchor, the lines sit at 20,
            // 0 and -20, centred on the parent.
            Assert.Equal(new[] { 20f, 0f, -20f }, lines.Select(l => l.transform.localPosition.y));
            Assert.Equal(4, lines[1].GetComponent<MeshFilter>().sharedMesh.vertexCount);
            multi.anchorX = 1;
            // ForceText rebuilds straight away, so the mesh can be read without another Step.
            multi.ForceText();
            Assert.Equal(new Vector3(1, 12), lines[0].GetComponent<MeshFilter>().sharedMesh.vertices[0]);
            // Setting text lays out at once. Clones left over from earlier lines are kept but
            // emptied, and the one remaining line moves to y 0.
            multi.text = "c";
            Assert.Equal(new[] { "c", "", "" }, lines.Select(l => l.text));
            Assert.Equal(0f, lines[0].transform.localPosition.y);
            multi.anchorY = 2;
            // With anchorY 2 the same three lines stack upward from 0 instead of being centred.
            multi.text = "ab\nc\n.";
            Assert.Equal(new[] { 40f, 20f, 0f }, lines.Select(l => l.transform.localPosition.y));
        }
    }

    [Fact]
    public void LongOutlinedTextGoesToFourChildCopiesAndCustomMaterialsGetTheFontTexture()
    {
        using (Game game = new Game())
        {
            Font font = BitmapFont("ab");
            CSLabel label = Build<CSLabel>("Label", l =>
            {
                l.font = font;
                l.IsoutLine = true;
                l.OutlineDelta = new Vector2(2, 2);
                l.OutColor = Color.gray;
                l.text = "abababababababab";
            });
            game.Step();
            // With 16 glyphs the label's own mesh holds only the main text, 64 vertices, and the
            // outline moves to child objects.
            Assert.Equal(16 * 4, label.GetComponent<MeshFilter>().sharedMesh.vertexCount);
            // The first match is skipped, and the remaining four are the offset copies in the
            // order listed below.
            CSOutlineLabel[] copies = label.GetComponentsInChildren<CSOutlineLabel>().Skip(1).ToArray();
            Assert.Equal(new[] { new Vector3(-1, -1, 1), new Vector3(1, -1, 1), new Vector3(-1, 1, 1), new Vector3(1, 1, 1) },
                copies.Select(c => c.transform.localPosition));
            Mesh copy = copies[3].GetComponent<MeshFilter>().sharedMesh;
            // Sixteen glyphs are 160 wide, and centring moves every x left by 80.
            Assert.Equal(new Vector3(1 - 80, 12), copy.vertices[0]);
            Assert.Equal(Color.gray, copy.colors[0]);
            // Changing OutColor reaches the existing copies on the next Step, without rebuilding
            // the text.
            label.OutColor = Color.red;
            game.Step();
            Assert.Equal(Color.red, copies[3].GetComponent<MeshFilter>().sharedMesh.colors[0]);
            // Short text goes back to the single-mesh outline, so all four copies are deactivated.
            label.text = "ab";
            game.Step();
            Assert.All(copies, c => Assert.False(c.gameObject.activeSelf));

            Material custom = new Material(Shader.Find("Custom/Text"));
            label.CustomMaterial = custom;
            game.Step();
            Assert.Same(custom, label.GetComponent<MeshRenderer>().sharedMaterial);
            // The custom material is given the font's texture, so a text shader can sample the
            // glyphs.
            Assert.Same(font.material.mainTexture, custom.mainTexture);

            Font other = BitmapFont("ab");
            // Second uses the same font but sets no custom material; the check below shows it
            // still gets the default Unlit/Text shader.
            Build<CSLabel>("First", l => { l.font = other; l.CustomMaterial = new Material(custom); l.text = "a"; });
            CSLabel second = Build<CSLabel>("Second", l => { l.font = other; l.text = "b"; });
            game.Step();
            Assert.Equal("Unlit/Text", second.GetComponent<MeshRenderer>().sharedMaterial.shader.name);
        }
    }

    /// <summary>An atlas of digit sprites, 10 x 20 pixels each side by side on one texture, 100 pixels a unit.</summary>
    static CSSpriteAtlasChar DigitAtlas(Texture2D texture)
    {
        CSSpriteAtlasChar atlas = ScriptableObject.CreateInstance<CSSpriteAtlasChar>();
        for (int i = 0; i < 10; i++)
        {
            // Sprite i covers pixels i*10 to i*10+10 of a 100-wide texture. At 100 pixels a unit
            // it is 0.1 by 0.2 units, with UVs from i/10 to (i+1)/10.
            Sprite s = Sprite.Create(texture, new Rect(i * 10, 0, 10, 20), new Vector2(0.5f, 0.5f), 100);
            s.name = i.ToString();
            atlas.spriteList.Add(s);
        }
        return atlas;
    }

    /// <summary>
    /// A 1e-4 tolerance absorbs float error from the divisions by 100 and by texture size.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 1e-4f, expected + " != " + actual); }

    [Fact]
    public void SpriteAtlasLabelsAndSpriteMeshesBuildTheirQuadsFromTheAtlas()
    {
        using (Game game = new Game())
        {
            Texture2D texture = new Texture2D(100, 20);
            CSSpriteAtlasChar atlas = DigitAtlas(texture);
            Material mat = new Material(Shader.Find("Sprite"));
            CSSpriteMeshAtlasLabel label = Build<CSSpriteMeshAtlasLabel>("Label", l =>
            {
                l.mat = mat;
                l.SpriteAtlas = atlas;
                l.SpaceX = 0.02f;
                l.Anchor = 0;
                l.text = "12";
            });
            game.Step();
            Mesh mesh = label.GetComponent<MeshFilter>().sharedMesh;
            // "12" is two 0.1-wide sprites with one 0.02 gap between them: 0.1 + 0.02 + 0.1 =
            // 0.22.
            Assert.Equal(0.22f, label.totalWidth, 4);
            Assert.Equal(8, mesh.vertexCount);
            // Anchor 0 centres the text, so it spans x from -0.11 to 0.11 and y from -0.1 to 0.1.
            Near(new Vector3(-0.11f, 0.1f), mesh.vertices[0]);
            Near(new Vector3(0.11f, -0.1f), mesh.vertices[7]);
            // The first quad uses sprite "1", whose UVs begin at u 0.1. The last vertex ends
            // sprite "2" at u 0.3.
            Near(new Vector2(0.1f, 1f), mesh.uv[0]);
            Near(new Vector2(0.3f, 0f), mesh.uv[7]);
            // The label puts the atlas texture on the shared material.
            Assert.Same(texture, mat.mainTexture);
            label.text = "1x";
            game.Step();
            // A character with no sprite in the atlas leaves its quad collapsed at the origin.
            Assert.Equal(Vector3.zero, label.GetComponent<MeshFilter>().sharedMesh.vertices[4]);
            // Destroying another label on the same material leaves this one's texture.
            CSSpriteMeshAtlasLabel second = Build<CSSpriteMeshAtlasLabel>("Second", l => { l.mat = mat; l.SpriteAtlas = atlas; l.text = "3"; });
            game.Step();
            // Both labels share mat, so destroying Second must not leave the first label without
            // its texture.
            UnityEngine.Object.Destroy(second.gameObject);
            game.Step();
            Assert.Same(texture, mat.mainTexture);

            CSSpriteMesh bar = Build<CSSpriteMesh>("Bar", m =>
            {
                m.mat = mat;
                m.Type = ESpriteMeshType.Atlas;
                m.SpriteAtlas = atlas;
                m.SpriteName = "3";
                m.fillAmount = 0.5f;
            });
            game.Step();
            mesh = bar.GetComponent<MeshFilter>().sharedMesh;
            // fillAmount 0.5 halves sprite "3": the filled quad's top-right corner lands at x 0,
            // and its UV stops halfway, at 0.35 of the 0.3 to 0.4 column.
            Near(new Vector3(0f, 0.1f), mesh.vertices[1]);
            Near(new Vector2(0.35f, 1f), mesh.uv[1]);
            // Atlas-mode meshes take their material from a static cache keyed by sprite name.
            Assert.Same(CSSpriteMesh.SpriteMaterialCache["3"], bar.GetComponent<MeshRenderer>().sharedMaterial);
            bar.Anchor = 2;
            game.Step();
            // Anchor 2 moves the half-filled quad so that it starts at x 0 instead of ending
            // there.
            Near(new Vector3(0f, 0.1f), bar.GetComponent<MeshFilter>().sharedMesh.vertices[0]);

            Texture2D other = new Texture2D(10, 20);
            CSSpriteMesh[] pictures = new[] { texture, other }.Select(t => Build<CSSpriteMesh>("Picture", m =>
            {
                m.mat = mat;
                // CreateNewMaterial gives each picture its own material, so the two pictures keep
                // their two textures even though both began with mat.
                m.CreateNewMaterial();
                m.Picture = Sprite.Create(t, new Rect(0, 0, 10, 20), new Vector2(0.5f, 0.5f), 100);
            })).ToArray();
            game.Step();
            Assert.Equal(new Texture[] { texture, other }, pictures.Select(p => p.GetComponent<MeshRenderer>().sharedMaterial.mainTexture));
        }
    }

    [Fact]
    public void SpriteRendererLabelsLayOutOneCloneAGlyphAndBarsFillFromTheLeft()
    {
        using (Game game = new Game())
        {
            CSSpriteAtlasChar atlas = DigitAtlas(new Texture2D(100, 20));
            CSSpriteRenderAtlasLabel label = Build<CSSpriteRenderAtlasLabel>("Label", l =>
            {
                l.template = Build<CSSpriteRender>("Glyph", r =>
                {
                    // The template is built with its own SpriteRenderer reference and sliced draw
                    // mode, and each glyph clone keeps these.
                    r.spriteRender = r.GetComponent<SpriteRenderer>();
                    r.spriteRender.drawMode = SpriteDrawMode.Sliced;
                    r.originSize = new Vector2(0.1f, 0.2f);
                }, l.transform);
                l.spriteAtlas = atlas;
                l.SpaceX = 0.02f;
            });
            // The label lays out on assignment, with no Step: one clone of the template for each
            // glyph, each showing that digit's sprite.
            label.text = "12";
            CSSpriteRender[] glyphs = label.GetComponentsInChildren<CSSpriteRender>();
            Assert.Equal(new[] { "1", "2" }, glyphs.Select(g => g.GetComponent<SpriteRenderer>().sprite.name));
            Assert.Equal(0.22f, label.TotalWidth, 4);
            // The text spans -0.11 to 0.11, so the centres fall at -0.11 + 0.05 = -0.06 and at
            // 0.06.
            Near(new Vector3(-0.06f, 0), glyphs[0].transform.localPosition);
            Near(new Vector3(0.06f, 0), glyphs[1].transform.localPosition);
            label.text = "7x";
            // The unknown 'x' gets no glyph. Count is 1, and the extra clone is hidden, not
            // destroyed.
            Assert.Equal(1, label.Count);
            Assert.Equal("7", glyphs[0].sprite.name);
            Assert.False(glyphs[1].gameObject.activeSelf);
            label.text = "x8";
            // A leading unknown character is skipped as well, so '8' goes into the first clone.
            Assert.Equal("8", glyphs[0].sprite.name);
            Assert.False(glyphs[1].gameObject.activeSelf);

            CSSpriteRender bar = Build<CSSpriteRender>("Bar", r => { r.originSize = new Vector2(1f, 0.2f); r.anchor = 1; });
            // fillAmount 0.6 shrinks the sliced width to 0.6 of 1. Anchor 1 keeps the left edge at
            // -0.5, so the centre moves to -0.5 + 0.3 = -0.2.
            bar.fillAmount = 0.6f;
            Assert.Equal(SpriteDrawMode.Sliced, bar.spriteRender.drawMode);
            Near(new Vector2(0.6f, 0.2f), bar.spriteRender.size);
            Near(new Vector3(-0.2f, 0), bar.transform.localPosition);
        }
    }

    [Fact]
    public void ADamageNumberPlaysAlongItsStyleCurvesThenRecyclesItself()
    {
        using (Game game = new Game())
        {
            // The installed bundle holds a prefab with only a CSSpriteDamageLabel, which is enough
            // to instantiate it through ResourceManager after BootInstalled.
            game.Install(("ui/damage.u3d", new[] { ("damage.prefab", "{\"name\":\"Damage\",\"components\":[{\"type\":\"CSSpriteDamageLabel\"}]}") }));
            game.BootInstalled();
            CSDamageStyleConfig config = ScriptableObject.CreateInstance<CSDamageStyleConfig>();
            CSDamageStyle crit = new CSDamageStyle
            {
                atlas = DigitAtlas(new Texture2D(100, 20)), OffsetY = 50, DurationTime = 0.3f,
                AlphaCurve = AnimationCurve.Linear(0, 1, 1, 0), ScaleCurve = AnimationCurve.Linear(0, 1, 1, 2), MoveCurve = AnimationCurve.Linear(0, 0, 1, 100),
            };
            // StartPlay picks a style by index, so crit at index 1 is the one the second call
            // uses.
            config.styles = new[] { new CSDamageStyle(), crit };
            GameObject go = ResourceManager.Instantiate("UI/Damage.prefab", new GameObject("Hud").transform);
            CSSpriteDamageLabel label = go.GetComponent<CSSpriteDamageLabel>();
            label.style = config;
            label.mat = new Material(Shader.Find("Damage"));

            // The second StartPlay takes over from the first, and the checks below follow style 1,
            // scale 2 and start height 1.
            label.StartPlay(2, "99", Vector3.zero, 1f);
            label.StartPlay(1, "12", new Vector3(0, 1, 0), 2f);
            float start = Time.time;
            game.Step();
            float t = Time.time - start;
            Assert.Equal(8, go.GetComponent<MeshFilter>().sharedMesh.vertexCount);
            // Scale is ScaleCurve(t) = 1 + t, times the scale argument 2, times a further 1.2.
            // Here t is the elapsed seconds, used directly as the curve input.
            Near(Vector3.one * (1 + t) * 2 * 1.2f, go.transform.localScale);
            // Height is OffsetY 50 plus MoveCurve 100t, scaled by 0.01 to world units, plus the
            // start y of 1.
            Near(new Vector3(0, (50 + 100 * t) * 0.01f + 1, 0), go.transform.localPosition);
            // Fading goes through the material colour "_MainTexRGBA", whose alpha follows
            // AlphaCurve, 1 - t.
            Assert.Equal(1 - t, go.GetComponent<MeshRenderer>().sharedMaterial.GetColor("_MainTexRGBA").a, 4);
            // Once the 0.3 s duration has passed, the label deactivates itself.
            Assert.True(game.StepUntil(() => !go.activeSelf));
            Assert.True(Time.time - start > 0.3f);
            // The next Instantiate of the same prefab returns this very object, so the finished
            // number went back to a pool.
            Assert.Same(go, ResourceManager.Instantiate("UI/Damage.prefab"));
        }
    }

    static EmojiTextHyper EmojiText(Font font, Vector2 size)
    {
        EmojiTextHyper text = Build<EmojiTextHyper>("Chat", t => { t.font = font; t.rectTransform.sizeDelta = size; });
        return text;
    }

    [Fact]
    public void EmojiTextPlacesEmojiFindsLinksAndCutsToItsLines()
    {
        using (Game game = new Game())
        {
            // The emoji table is tab-separated with a header row. Tag "[12]" maps to a picture at
            // x 0.25, y 0.5, size 0.125.
            game.Install(("emojitext.u3d", new[] { ("emoji.txt", "id\ttag\tname\tx\ty\tsize\n1\t[12]\tsmile\t0.25\t0.5\t0.125\n") }));
            game.BootInstalled();
            Font font = BitmapFont("abcdefghijk[]12.");
            EmojiTextHyper chat = EmojiText(font, new Vector2(200, 20));
            string clicked = null;
            chat.onHrefClick = href => clicked = href;
            // The emoji table loads on a device whose decimal mark is a comma.
            CultureInfo culture = CultureInfo.CurrentCulture;
            // Under a comma decimal culture, "0.25" must still parse as a quarter, so the table
            // has to load without depending on the current culture.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            chat.text = "a[12]b<a href=go>ck</a>";
            // The original culture is restored straight after the load, so the rest of the process
            // keeps its culture.
            CultureInfo.CurrentCulture = culture;
            game.Step();
            Mesh mesh = chat.canvasRenderer.GetMesh();
            // The visible glyphs are a, the emoji, b, c and k, so five quads. The four characters
            // of "[12]" give a single picture quad, and the link tags draw nothing.
            Assert.Equal(5 * 4, mesh.vertexCount);
            // The text box is 200 wide, so its left edge is at -100. Vertex 4 is the emoji's first
            // corner, placed after 'a's advance of 10 plus minX 1.
            Assert.Equal(new Vector3(-100 + 11, -4 - 2), mesh.vertices[4]);
            // The emoji quad is 14 wide and reaches the glyph top of 12 above its baseline.
            Assert.Equal(new Vector3(-100 + 11 + 14, -4 + 12), mesh.vertices[6]);
            // uv2 carries the table's x and y, each offset by size / 64.
            Near(new Vector2(0.25f + 0.125f / 64, 0.5f + 0.125f / 64), mesh.uv2[4]);
            Assert.Equal(new Vector3(-100 + 51 - 24, 8), mesh.vertices[8]);

            IPointerClickHandler handler = chat.GetComponent<IPointerClickHandler>();
            // x -60 falls on the link text "ck", so the click handler receives its href.
            handler.OnPointerClick(new PointerEventData(null) { position = new Vector2(-100 + 40, 0) });
            Assert.Equal("go", clicked);
            // A click away from any link returns an empty string and leaves clicked unchanged.
            Assert.Equal("", chat.OnPointerClick(new PointerEventData(null) { position = new Vector2(-100 + 20, 0) }));

            // Text that wraps, with a colour tag before the emoji: the picture still replaces the tag's glyphs.
            EmojiTextHyper wrapped = EmojiText(font, new Vector2(100, 40));
            wrapped.text = "<color=#f00>a</color>[12]bcdefghijk";
            game.Step();
            mesh = wrapped.canvasRenderer.GetMesh();
            // The 15 glyphs of "a[12]bcdefghijk" less 3, because "[12]" becomes one quad. The
            // colour tag draws nothing, and wrapping onto two lines in a 40-high box adds no
            // quads.
            Assert.Equal((15 - 3) * 4, mesh.vertexCount);
            // Vertex 4 is still the emoji even though the colour tag comes before it.
            Near(new Vector2(0.25f + 0.125f / 64, 0.5f + 0.125f / 64), mesh.uv2[4]);

            EmojiTextHyper cut = EmojiText(font, new Vector2(100, 20));
            cut.text = "<color=#f00>ab</color>[12]cdefghij";
            // FindRichText cuts text that overflows its one line and adds "...". Tags and the
            // whole emoji tag are kept, and only plain characters are dropped.
            cut.FindRichText();
            Assert.Equal("<color=#f00>ab</color>[12]c...", cut.text);
            cut.text = "abc";
            cut.FindRichText();
            // Text that fits is left as it is.
            Assert.Equal("abc", cut.text);
        }
    }

    [Fact]
    public void AScrollContainerKeepsItsCountOfPooledCopies()
    {
        using (Game game = new Game())
        {
            // The prefab sets maxCount 3 and points tempGo at its inactive child Item, which is
            // the template for the pooled copies.
            game.Install(("ui/list.u3d", new[] { ("list.prefab",
                "{\"name\":\"List\",\"components\":[{\"type\":\"UIScrollContainer\",\"fields\":{\"maxCount\":3,\"tempGo\":{\"ref\":\"Item\"}}}],"
                + "\"children\":[{\"name\":\"Item\",\"active\":false}]}") }));
            game.BootInstalled();
            UIScrollContainer list = ResourceManager.Instantiate("UI/List.prefab").GetComponent<UIScrollContainer>();
            // Copies are named from the template plus a 1-based index, and are parented to the
            // container and activated.
            Assert.Equal(new[] { "Item1", "Item2", "Item3" }, Enumerable.Range(0, 3).Select(i => list.GetScrollGoByIndex(i).name));
            GameObject third = list.GetScrollGoByIndex(2);
            Assert.Same(list.transform, third.transform.parent);
            Assert.True(third.activeSelf);

            // Lowering MaxCount hides surplus copies and they stop being returned, but they stay
            // in the hierarchy.
            list.MaxCount = 1;
            Assert.Null(list.GetScrollGoByIndex(1));
            Assert.False(third.activeSelf);
            list.MaxCount = 2;
            // Raising the count again reuses a hidden copy, renames it for its new index and
            // reactivates it.
            Assert.Same(third, list.GetScrollGoByIndex(1));
            Assert.Equal("Item2", third.name);
            Assert.True(third.activeSelf);
            // The template plus three copies: lowering the count destroyed nothing.
            Assert.Equal(4, list.transform.childCount);
        }
    }

    static GameObject UIObject(string name, Transform parent = null, Vector2? size = null)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent, false);
        if (size != null) ((RectTransform)go.transform).sizeDelta = size.Value;
        return go;
    }

    [Fact]
    public void TileGridsAndTheRectScrollGraphicAndImageHelpersGiveTheirResults()
    {
        using (Game game = new Game())
        {
            UnityEngine.UI.Image image = UIObject("Grid").AddComponent<UnityEngine.UI.Image>();
            image.material = new Material(Shader.Find("UI/TileGrid"));
            UITileGrid grid = image.gameObject.AddComponent<UITileGrid>();
            grid.RepeatX = 3;
            grid.RepeatY = 5;
            // Five items at three per row need 2 rows, so the size is 3 columns by 2 rows of a
            // fixed cell. The material receives 2 as _RepeatY and the count 5.
            grid.SetCount(5);
            Assert.Equal(new Vector2(3 * 293, 2 * 386), image.rectTransform.sizeDelta);
            Assert.Equal(2f, image.material.GetFloat("_RepeatY"));
            Assert.Equal(5, image.material.GetInt("_Count"));

            RectTransform panel = image.rectTransform;
            RectTransform bar = (RectTransform)UIObject("Bar", panel).transform;
            bar.SetAnchorMin(0, 0);
            bar.SetAnchorMax(1, 0);
            // The anchors stretch across the parent, so a sizeDelta of -20 makes the width the
            // parent's 879 minus 20.
            bar.SetSizeDelta(-20, 30);
            bar.SetPivot(0, 0);
            bar.SetAnchoredPosition(4, 5);
            float x, y;
            bar.GetRectSize(out x, out y);
            Assert.Equal((879f - 20, 30f), (x, y));
            bar.GetAnchorMax(out x, out y);
            Assert.Equal((1f, 0f), (x, y));
            bar.GetAnchoredPosition(out x, out y);
            Assert.Equal((4f, 5f), (x, y));

            Custom_UI.Custom_ScrollRect scroll = UIObject("Scroll", null, new Vector2(100, 100)).AddComponent<Custom_UI.Custom_ScrollRect>();
            scroll.content = (RectTransform)UIObject("Content", scroll.transform, new Vector2(100, 400)).transform;
            scroll.content.pivot = new Vector2(0.5f, 1f);
            // The content is 400 high with its pivot at the top, in a 100-high viewport.
            // Normalized y 1 aligns the tops by putting the content pivot at the viewport top, y
            // 50.
            scroll.SetNormalizedPosition(0, 1);
            Assert.Equal(new Vector3(0, 50), scroll.content.localPosition);
            scroll.SetCustomNormalizedPosition(0, 0.5f);
            scroll.GetNormalizedPosition(out x, out y);
            Assert.Equal((0f, 0.5f), (x, y));
            scroll.GetCustomScrollRectContent(out x, out y);
            Assert.Equal((100f, 400f), (x, y));

            // unchecked is needed because 0xFF000080 is above int.MaxValue. The int is read as R,
            // G, B and A bytes, so this gives red at 128/255 alpha.
            image.SetColor(unchecked((int)0xFF000080));
            Assert.Equal(new Color(1, 0, 0, 128 / 255f), image.color);
            image.SetAlpha(0.25f);
            Assert.Equal(0.25f, image.color.a);
            GraphicEx.SetRenderScale(0.5f);
            // The check below shows that a step from 0.5 to 0.505 is not applied.
            GraphicEx.SetRenderScale(0.505f);
            Assert.Equal(0.5f, UnityEngine.Rendering.Universal.UniversalRenderPipeline.asset.renderScale);
            // The render scale lives on the shared pipeline asset, so it is set back to 1 for
            // later tests.
            GraphicEx.SetRenderScale(1f);
            UnityEngine.UI.RawImage raw = UIObject("Raw").AddComponent<UnityEngine.UI.RawImage>();
            RawImageEx.SetUVRect(raw, 0, 0.5f, 0.5f, 0.5f);
            Assert.Equal(new Rect(0, 0.5f, 0.5f, 0.5f), raw.uvRect);

            UnityEngine.UI.EmptyRaycast hit = UIObject("Hit").AddComponent<UnityEngine.UI.EmptyRaycast>();
            game.Step();
            // EmptyRaycast draws no vertices, while the Image draws its usual quad, so it can take
            // raycasts without being seen.
            Assert.Equal(0, hit.canvasRenderer.GetMesh().vertexCount);
            Assert.Equal(4, image.canvasRenderer.GetMesh().vertexCount);
        }
    }

    [Fact]
    public void RemovingTheUIListenersUnderARootSilencesItsControls()
    {
        using (Game game = new Game())
        {
            GameObject root = UIObject("Panel");
            GameObject hidden = UIObject("Hidden", root.transform);
            // The toggle is put on an inactive child to show that the removal reaches inactive
            // objects too.
            hidden.SetActive(false);
            int calls = 0;
            UnityEngine.UI.Button button = UIObject("Button", root.transform).AddComponent<UnityEngine.UI.Button>();
            button.onClick.AddListener(() => calls++);
            UnityEngine.UI.Toggle toggle = hidden.AddComponent<UnityEngine.UI.Toggle>();
            toggle.onValueChanged.AddListener(v => calls++);
            UnityEngine.UI.InputField input = UIObject("Input", root.transform).AddComponent<UnityEngine.UI.InputField>();
            input.onEndEdit.AddListener(v => calls++);
            input.onValidateInput = (t, i, c) => c;
            UnityEngine.UI.Image image = UIObject("Image", root.transform).AddComponent<UnityEngine.UI.Image>();
            image.onCullStateChanged.AddListener(v => calls++);
            button.onClick.Invoke();
            Assert.Equal(1, calls);

            // Every listener under root is cleared, persistent or added at runtime, across
            // buttons, toggles, input fields and graphics, and onValidateInput is set to null.
            UGUIEx.RemoveUIAllListeners(root);
            button.onClick.Invoke();
            toggle.onValueChanged.Invoke(true);
            input.onEndEdit.Invoke("x");
            image.onCullStateChanged.Invoke(true);
            Assert.Equal(1, calls);
            Assert.Null(input.onValidateInput);
            // A null root is accepted without throwing.
            UGUIEx.RemoveUIAllListeners(null);
        }
    }

    [Fact]
    public void EventSystemEventsReachTheirDelegatesUntilDestroyed()
    {
        using (Game game = new Game())
        {
            game.Boot();
            // The Lua script creates the object and sets the click handler to a Lua function,
            // which stores the click count in the Lua global clicks.
            LuaManager.lua.DoString(@"target = CS.UnityEngine.GameObject('Target', typeof(CS.UnityEngine.RectTransform))
                local click = target:AddComponent(typeof(CS.Framework.UIPointerClickEvent))
                click.onPointerClick = function(data) clicks = data.clickCount end");
            GameObject go = LuaManager.GetGlobal<GameObject>("target");
            UIPointerClickEvent click = go.GetComponent<UIPointerClickEvent>();
            go.GetComponent<IPointerClickHandler>().OnPointerClick(new PointerEventData(null) { clickCount = 2 });
            Assert.Equal(2, LuaManager.GetGlobal<int>("clicks"));
            List<object> got = new List<object>();
            // From here the same object collects every forwarded event, so the order of got
            // matches the order of the calls below.
            click.onPointerClick = got.Add;
            go.AddComponent<UIPointerDownEvent>().onPointerDown = got.Add;
            go.AddComponent<UIPointerUpEvent>().onPointerUp = got.Add;
            go.AddComponent<UIPointerEnterEvent>().onPointerEnter = got.Add;
            go.AddComponent<UIPointerExitEvent>().onPointerExit = got.Add;
            go.AddComponent<UIScrollEvent>().onScroll = got.Add;
            go.AddComponent<UIMoveEvent>().onMove = got.Add;
            go.AddComponent<UISelectEvent>().onSelect = got.Add;
            go.AddComponent<UISubmitEvent>().onSubmit = got.Add;
            go.AddComponent<UIUpdateSelectedEvent>().onUpdateSelected = got.Add;
            PointerEventData pointer = new PointerEventData(null);
            AxisEventData axis = new AxisEventData(null);
            BaseEventData selection = new BaseEventData(null);

            go.GetComponent<IPointerClickHandler>().OnPointerClick(pointer);
            go.GetComponent<IPointerDownHandler>().OnPointerDown(pointer);
            go.GetComponent<IPointerUpHandler>().OnPointerUp(pointer);
            go.GetComponent<IPointerEnterHandler>().OnPointerEnter(pointer);
            go.GetComponent<IPointerExitHandler>().OnPointerExit(pointer);
            go.GetComponent<IScrollHandler>().OnScroll(pointer);
            go.GetComponent<IMoveHandler>().OnMove(axis);
            go.GetComponent<ISelectHandler>().OnSelect(selection);
            go.GetComponent<ISubmitHandler>().OnSubmit(selection);
            go.GetComponent<IUpdateSelectedHandler>().OnUpdateSelected(selection);
            // Six pointer events, then the move's axis data, then the three selection events, each
            // passing through the exact object it was given.
            Assert.Equal(Enumerable.Repeat<object>(pointer, 6).Append(axis).Concat(Enumerable.Repeat<object>(selection, 3)), got);

            UnityEngine.Object.Destroy(go);
            game.Step();
            // Destroying the object clears the delegate, which drops the reference to the
            // callback.
            Assert.Null(click.onPointerClick);
        }
    }

    [Fact]
    public void OneTargetTellsClicksDoubleClicksAndLongPressesApart()
    {
        using (Game game = new Game())
        {
            // A faster timescale shortens the waits. Time.timeScale is global, so it is restored
            // in finally.
            Time.timeScale = 10;
            try
            {
                UILongPressEvent press = UIObject("Button").AddComponent<UILongPressEvent>();
                List<string> got = new List<string>();
                press.onClick.AddListener(() => got.Add("click"));
                press.onDoubleClick.AddListener(() => got.Add("double"));
                press.onLongPress = d => got.Add("long");
                press.onDrag = d => got.Add("drag");
                press.onEndDrag = d => got.Add("end");
                PointerEventData data = new PointerEventData(null);

                press.OnPointerDown(data);
                press.OnPointerUp(data);
                // A single click is not reported at once. It is held back until no second press
                // can follow.
                Assert.Empty(got);
                Assert.True(game.StepUntil(() => got.Count > 0));
                Assert.Equal(new[] { "click" }, got);

                got.Clear();
                press.OnPointerDown(data);
                press.OnPointerUp(data);
                press.OnPointerDown(data);
                press.OnPointerUp(data);
                float end = Time.time + 1f;
                // Two quick clicks report only "double", with no "click" even after a full second
                // of game time.
                Assert.True(game.StepUntil(() => Time.time > end));
                Assert.Equal(new[] { "double" }, got);

                got.Clear();
                // SetDelay sets how long a press must be held before it counts as a long press.
                press.SetDelay(0.5f);
                press.OnPointerDown(data);
                Assert.True(game.StepUntil(() => got.Count > 0));
                press.OnDrag(data);
                press.OnEndDrag(data);
                press.OnPointerUp(data);
                game.Step();
                // After a long press, drags are still reported, and the release produces no click.
                Assert.Equal(new[] { "long", "drag", "end" }, got);
            }
            finally { Time.timeScale = 1; }
        }
    }

    [Fact]
    public void AHeldPressRepeatsEveryFrameUntilReleasedOrDisabled()
    {
        using (Game game = new Game())
        {
            UIPressEvent hold = UIObject("Hold").AddComponent<UIPressEvent>();
            int presses = 0, ends = 0;
            hold.onPress = d => presses++;
            hold.onEndPress = d => ends++;
            hold.pressDelay = 0.05f;
            PointerEventData data = new PointerEventData(null);
            hold.OnPointerDown(data);
            // After pressDelay the handler fires once every frame while the press is held. The
            // same event data is reused, with clickCount counting at least each press.
            Assert.True(game.StepUntil(() => presses >= 2));
            Assert.True(data.clickCount >= presses);
            Assert.Equal(Time.time, data.clickTime);
            hold.OnPointerUp(data);
            game.Step(2);
            // Release stops the repeats and fires onEndPress once. Two more frames add no presses.
            Assert.Equal((2, 1), (presses, ends));

            hold.OnPointerDown(data);
            // Disabling the component during a press also ends it, firing onEndPress a second
            // time.
            hold.enabled = false;
            Assert.Equal(2, ends);
        }
    }

    [Fact]
    public void TextFadesAndBreathesOnItsCanvasRenderer()
    {
        using (Game game = new Game())
        {
            // A targetAlph of 255 is full opacity, which shows the target is on a 0 to 255 scale.
            TextFadeEffct fade = Build<TextFadeEffct>("Fade", f => { f.gameObject.AddComponent<CanvasRenderer>(); f.targetAlph = 255; });
            game.Step();
            CanvasRenderer renderer = fade.GetComponent<CanvasRenderer>();
            Assert.Equal(1f, renderer.GetAlpha());
            // Some wall-clock time is let pass before the fade starts.
            System.Threading.Thread.Sleep(20);
            game.Step();
            // A target of 0.2 lands on 51/255, the nearest byte step (0.2 x 255 = 51), and stays
            // there once reached.
            fade.DoFade(0.2f, 0.1f);
            game.Step();
            Assert.InRange(renderer.GetAlpha(), 0.2f, 0.99f);
            Assert.True(game.StepUntil(() => renderer.GetAlpha() == 51 / 255f));
            game.Step(3);
            Assert.Equal(51 / 255f, renderer.GetAlpha());

            Time.timeScale = 10;
            try
            {
                UnityEngine.UI.Text text = UIObject("Notice").AddComponent<UnityEngine.UI.Text>();
                NoticeBreathFlash flash = text.gameObject.AddComponent<NoticeBreathFlash>();
                // The breathing alpha falls close to 0, rises close to 1, then falls again,
                // repeating while enabled.
                Assert.True(game.StepUntil(() => text.color.a < 0.05f));
                Assert.True(game.StepUntil(() => text.color.a > 0.95f));
                Assert.True(game.StepUntil(() => text.color.a < 0.5f));
                flash.enabled = false;
                float paused = text.color.a;
                game.Step(3);
                // While disabled the alpha stays frozen.
                Assert.Equal(paused, text.color.a);
                flash.enabled = true;
                // Re-enabling resets the text to full opacity before the cycle starts again.
                Assert.Equal(1f, text.color.a);
            }
            finally { Time.timeScale = 1; }
        }
    }

    [Fact]
    public void SceneComponentsFollowTargetsFindBonesShowNodesAndPickClips()
    {
        using (Game game = new Game())
        {
            Camera camera = new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            Transform target = new GameObject("Target").transform;
            target.position = new Vector3(1, 0, 10);
            WorldToScreen follow = new GameObject("Name").AddComponent<WorldToScreen>();
            follow.target = target;
            game.Step();
            // One Step places the follower, using the main camera, at the position shown for a
            // target at (1, 0, 10).
            Near(new Vector3(1.21f, 0, 12.1f), follow.transform.position);

            Transform head = new GameObject("Head").transform, hand = new GameObject("Hand").transform;
            RoleBondData bones = Build<RoleBondData>("Role", r => r.bonds = new[]
            {
                new RoleBondData.bondInfo { bondName = "head", bondTrans = head },
                new RoleBondData.bondInfo { bondName = "hand", bondTrans = hand },
                new RoleBondData.bondInfo { bondName = "head", bondTrans = hand },
            });
            // "head" is listed twice, and the first entry wins. Lookups use the StringPool key,
            // not the string itself.
            Assert.Same(head, bones.GetBondByName(StringPool.Add("head")));
            Assert.Same(hand, bones.GetBondByName(StringPool.Add("hand")));
            Assert.Null(bones.GetBondByName(StringPool.Add("foot")));
            // A component whose bonds were never set returns null instead of throwing.
            Assert.Null(new GameObject("Bare").AddComponent<RoleBondData>().GetBondByName(StringPool.Add("head")));

            Time.timeScale = 10;
            try
            {
                GameObject a = new GameObject("A"), b = new GameObject("B");
                a.SetActive(false);
                b.SetActive(false);
                Build<NodeShowCtr>("Show", n =>
                {
                    n.firstDelay = 0.1f;
                    n.cycleInterval = 0.3f;
                    // Node a shows after firstDelay 0.1 for 0.2 s. Node b follows 0.1 s later for
                    // 0.2 s, and the cycle starts again after cycleInterval.
                    n.nodes = new[]
                    {
                        new NodeShowCtr.NodeSequence { node = a, displayTime = 0.2f },
                        new NodeShowCtr.NodeSequence { node = b, delayAfterPrevious = 0.1f, displayTime = 0.2f },
                    };
                });
                Assert.True(game.StepUntil(() => a.activeSelf));
                Assert.False(b.activeSelf);
                Assert.True(game.StepUntil(() => b.activeSelf));
                Assert.True(game.StepUntil(() => !a.activeSelf));
                Assert.True(game.StepUntil(() => !b.activeSelf));
                // Node a showing again shows that the sequence repeats.
                Assert.True(game.StepUntil(() => a.activeSelf));

                Animator animator = null;
                Build<ShowCtr>("Npc", c =>
                {
                    animator = c.gameObject.AddComponent<Animator>();
                    c.ClipArgs = new List<AnimationArgs>
                    {
                        new AnimationArgs { Wight = 1, TrigerName = "wave", animationTime = 0.01f },
                        new AnimationArgs { Wight = 1, TrigerName = "bow", animationTime = 0.01f },
                    };
                });
                // With equal weights the clip is picked at random, so the test steps until both
                // triggers have fired.
                Assert.True(game.StepUntil(() => animator.triggers.Contains("wave") && animator.triggers.Contains("bow")));
            }
            finally { Time.timeScale = 1; }
        }
    }

    [Fact]
    public void TheHudStressToolMovesItsClonesAndTogglesTheHudOnes()
    {
        using (Game game = new Game())
        {
            GameObject logo = new GameObject("Logo"), hud = new GameObject("Hud");
            TopLogoTest tool = new GameObject("Tool").AddComponent<TopLogoTest>();
            tool.toplogoList.Add(logo);
            tool.hudList.Add(hud);
            // The tool moves each listed clone to a random local x within -300 to 300, and
            // deactivates each object in the hud list.
            Assert.True(game.StepUntil(() => logo.transform.localPosition != Vector3.zero));
            Assert.InRange(logo.transform.localPosition.x, -300f, 300f);
            Assert.False(hud.activeSelf);
        }
    }
}
