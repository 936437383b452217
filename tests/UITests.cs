using System;
using System.Linq;
using Framework;
using UnityEngine;
using Xunit;

public class UITests
{
    /// <summary>A bitmap font: each glyph 10 wide (advance), 14 high above a 2 deep descent, its UVs a column of the texture.</summary>
    static Font BitmapFont(string chars)
    {
        Font font = new Font("bitmap") { material = new Material(Shader.Find("UI/Font")) { mainTexture = new Texture2D(128, 16) } };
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
        using (Game game = new Game())
        {
            Font font = BitmapFont("ab.c");
            CSLabel label = Build<CSLabel>("Label", l =>
            {
                l.font = font;
                l.IsoutLine = true;
                l.OutlineDelta = new Vector2(2, 2);
                l.OutColor = Color.black;
                l.anchor = 1;
                l.text = "ab";
            });
            game.Step();
            Mesh mesh = label.GetComponent<MeshFilter>().sharedMesh;
            Assert.Equal(5 * 2 * 4, mesh.vertexCount);
            Assert.Equal(5 * 2 * 6, mesh.triangles.Length);
            Assert.Equal(new Vector3(1 + 2, 12 + 2), mesh.vertices[0]);
            Assert.Equal(new Vector3(9 - 2, -2 - 2), mesh.vertices[3 * 8 + 2]);
            Assert.Equal(new Vector3(1, 12), mesh.vertices[4 * 8]);
            Assert.Equal(Color.black, mesh.colors[0]);
            Assert.Equal(Color.white, mesh.colors[4 * 8]);
            Assert.Equal(new Vector2(0.1f, 1), mesh.uv[4 * 8 + 4]);
            Assert.Equal(10f, label.HalfWidth);
            Assert.Equal("Unlit/Text", label.GetComponent<MeshRenderer>().sharedMaterial.shader.name);

            label.SetTwoColTex("a", ".c", Color.green, Color.yellow);
            game.Step();
            mesh = label.GetComponent<MeshFilter>().sharedMesh;
            Assert.Equal(5 * 3 * 4, mesh.vertexCount);
            Assert.Equal(Color.green, mesh.colors[4 * 12]);
            Assert.Equal(Color.yellow, mesh.colors[4 * 12 + 4]);
            Assert.Equal(Color.yellow, mesh.colors[4 * 12 + 8]);

            CSLabel plain = Build<CSLabel>("Plain", l => { l.font = font; l.OutlineDelta = new Vector2(3, 3); l.text = "ab"; });
            game.Step();
            mesh = plain.GetComponent<MeshFilter>().sharedMesh;
            Assert.Equal(8, mesh.vertexCount);
            Assert.Equal(new Vector3(1 - 10, 12), mesh.vertices[0]);

            CSLabel template = Build<CSLabel>("Line", l => l.font = font);
            CSMultiLabel multi = Build<CSMultiLabel>("Multi", m => { m.template = template; m.SpaceY = 20; m.text = "ab\nc\n."; });
            game.Step();
            CSLabel[] lines = multi.GetComponentsInChildren<CSLabel>();
            Assert.False(template.gameObject.activeSelf);
            Assert.Equal(new[] { "ab", "c", "." }, lines.Select(l => l.text));
            Assert.Equal(new[] { 20f, 0f, -20f }, lines.Select(l => l.transform.localPosition.y));
            Assert.Equal(4, lines[1].GetComponent<MeshFilter>().sharedMesh.vertexCount);
            multi.text = "c";
            Assert.Equal(new[] { "c", "", "" }, lines.Select(l => l.text));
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
            Assert.Equal(16 * 4, label.GetComponent<MeshFilter>().sharedMesh.vertexCount);
            CSOutlineLabel[] copies = label.GetComponentsInChildren<CSOutlineLabel>().Skip(1).ToArray();
            Assert.Equal(new[] { new Vector3(-1, -1, 1), new Vector3(1, -1, 1), new Vector3(-1, 1, 1), new Vector3(1, 1, 1) },
                copies.Select(c => c.transform.localPosition));
            Mesh copy = copies[3].GetComponent<MeshFilter>().sharedMesh;
            Assert.Equal(new Vector3(1 - 80, 12), copy.vertices[0]);
            Assert.Equal(Color.gray, copy.colors[0]);
            label.text = "ab";
            game.Step();
            Assert.All(copies, c => Assert.False(c.gameObject.activeSelf));

            Material custom = new Material(Shader.Find("Custom/Text"));
            label.CustomMaterial = custom;
            game.Step();
            Assert.Same(custom, label.GetComponent<MeshRenderer>().sharedMaterial);
            Assert.Same(font.material.mainTexture, custom.mainTexture);

            Font other = BitmapFont("ab");
            Build<CSLabel>("First", l => { l.font = other; l.CustomMaterial = new Material(custom); l.text = "a"; });
            CSLabel second = Build<CSLabel>("Second", l => { l.font = other; l.text = "b"; });
            game.Step();
            Assert.Equal("Unlit/Text", second.GetComponent<MeshRenderer>().sharedMaterial.shader.name);
        }
    }
}
