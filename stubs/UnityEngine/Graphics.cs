// Stand-in for the Unity engine (a host program, not rebuilt): shaders, materials, textures, meshes,
// renderers, cameras and command buffers as plain holders of state. Nothing is drawn; what the code
// produces (mesh data, line points, material values, recorded commands) is kept so it can be read.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    /// <summary>
    /// Shaders, materials, textures, meshes, renderers and cameras keep what they are given. Shader
    /// ids and global values are kept in static tables, and a material's values live in its own
    /// property block. Loaded shader sources register their names for Shader.Find, and
    /// Material.FindPass and HasProperty read the passes and properties parsed from those sources.
    /// </summary>
    public class Shader : Object
    {
        static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
        static readonly Dictionary<int, object> s_Globals = new Dictionary<int, object>();
        static readonly Dictionary<string, Shader> s_Loaded = new Dictionary<string, Shader>();
        internal string[] m_Passes = new string[0];
        internal readonly HashSet<int> m_Properties = new HashSet<int>();

        /// <summary>
        /// A shader asset: its ShaderLab source gives its name, its declared properties and its
        /// passes' names. Once loaded, Shader.Find finds it by that name.
        /// </summary>
        internal static Shader FromSource(string source, string assetName)
        {
            Match m = Regex.Match(source, "Shader\\s+\"([^\"]+)\"");
            Shader s = new Shader { name = m.Success ? m.Groups[1].Value : assetName };
            foreach (Match p in Regex.Matches(source, "(\\w+)\\s*\\(\\s*\"[^\"]*\"\\s*,")) s.m_Properties.Add(PropertyToID(p.Groups[1].Value));
            string[] passes = Regex.Split(source, "\\bPass\\s*\\{");
            s.m_Passes = new string[passes.Length - 1];
            for (int i = 1; i < passes.Length; i++)
            {
                Match n = Regex.Match(passes[i], "\\bName\\s+\"([^\"]+)\"");
                s.m_Passes[i - 1] = n.Success ? n.Groups[1].Value : "";
            }
            lock (s_Loaded) s_Loaded[s.name] = s;
            return s;
        }

        public static int PropertyToID(string name)
        {
            lock (s_Ids)
            {
                int id;
                if (!s_Ids.TryGetValue(name, out id)) s_Ids[name] = id = s_Ids.Count + 1;
                return id;
            }
        }
        /// <summary>A loaded shader asset of that name, else a placeholder shader with no passes.</summary>
        public static Shader Find(string name)
        {
            Shader s;
            lock (s_Loaded) if (s_Loaded.TryGetValue(name, out s) && s) return s;
            // An unknown name gives a new shader with no passes and no properties here, unlike
            // Unity, which returns null.
            return new Shader { name = name };
        }
        public static void SetGlobalFloat(int nameID, float value) { s_Globals[nameID] = value; }
        public static void SetGlobalFloat(string name, float value) { SetGlobalFloat(PropertyToID(name), value); }
        public static void SetGlobalVector(int nameID, Vector4 value) { s_Globals[nameID] = value; }
        public static void SetGlobalVector(string name, Vector4 value) { SetGlobalVector(PropertyToID(name), value); }
        public static void SetGlobalColor(int nameID, Color value) { s_Globals[nameID] = value; }
        public static void SetGlobalColor(string name, Color value) { SetGlobalColor(PropertyToID(name), value); }
        public static float GetGlobalFloat(string name) { object v; return s_Globals.TryGetValue(PropertyToID(name), out v) ? (float)v : 0f; }
        public static Vector4 GetGlobalVector(string name) { object v; return s_Globals.TryGetValue(PropertyToID(name), out v) ? v is Color ? (Vector4)(Color)v : (Vector4)v : Vector4.zero; }
        public static Color GetGlobalColor(string name) { return GetGlobalVector(name); }
    }

    /// <summary>Named shader values, kept by property id.</summary>
    public class MaterialPropertyBlock
    {
        internal readonly Dictionary<int, object> m_Values = new Dictionary<int, object>();
        public void Clear() { m_Values.Clear(); }
        public void SetFloat(int nameID, float value) { m_Values[nameID] = value; }
        public void SetFloat(string name, float value) { SetFloat(Shader.PropertyToID(name), value); }
        public void SetColor(int nameID, Color value) { m_Values[nameID] = value; }
        public void SetColor(string name, Color value) { SetColor(Shader.PropertyToID(name), value); }
        public void SetVector(int nameID, Vector4 value) { m_Values[nameID] = value; }
        public void SetVector(string name, Vector4 value) { SetVector(Shader.PropertyToID(name), value); }
        public void SetTexture(int nameID, Texture value) { m_Values[nameID] = value; }
        public void SetTexture(string name, Texture value) { SetTexture(Shader.PropertyToID(name), value); }
        public void SetFloatArray(int nameID, float[] values) { m_Values[nameID] = (float[])values.Clone(); }
        public void SetFloatArray(string name, float[] values) { SetFloatArray(Shader.PropertyToID(name), values); }
        public void SetFloatArray(string name, List<float> values) { SetFloatArray(Shader.PropertyToID(name), values.ToArray()); }
        public void SetFloatArray(int nameID, List<float> values) { SetFloatArray(nameID, values.ToArray()); }
        public void SetVectorArray(int nameID, Vector4[] values) { m_Values[nameID] = (Vector4[])values.Clone(); }
        public void SetVectorArray(string name, Vector4[] values) { SetVectorArray(Shader.PropertyToID(name), values); }
        public void SetVectorArray(string name, List<Vector4> values) { SetVectorArray(Shader.PropertyToID(name), values.ToArray()); }
        public float[] GetFloatArray(int nameID) { object v; return m_Values.TryGetValue(nameID, out v) ? v as float[] : null; }
        public float[] GetFloatArray(string name) { return GetFloatArray(Shader.PropertyToID(name)); }
        public Vector4[] GetVectorArray(string name) { object v; return m_Values.TryGetValue(Shader.PropertyToID(name), out v) ? v as Vector4[] : null; }
        public float GetFloat(int nameID) { object v; return m_Values.TryGetValue(nameID, out v) && v is float ? (float)v : 0f; }
        public Color GetColor(int nameID) { object v; return m_Values.TryGetValue(nameID, out v) && v is Color ? (Color)v : default(Color); }
        public Vector4 GetVector(int nameID) { object v; return m_Values.TryGetValue(nameID, out v) && v is Vector4 ? (Vector4)v : default(Vector4); }
    }

    public class Material : Object
    {
        readonly MaterialPropertyBlock m_Block = new MaterialPropertyBlock();
        readonly HashSet<string> m_Keywords = new HashSet<string>();
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public bool enableInstancing { get; set; }

        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            renderQueue = source.renderQueue;
            CopyPropertiesFromMaterial(source);
        }
        public void CopyPropertiesFromMaterial(Material source)
        {
            foreach (KeyValuePair<int, object> kv in source.m_Block.m_Values) m_Block.m_Values[kv.Key] = kv.Value;
            foreach (string k in source.m_Keywords) m_Keywords.Add(k);
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        /// <summary>
        /// A value set on the material also counts here, even if its shader does not declare it;
        /// Unity asks only the shader.
        /// </summary>
        public bool HasProperty(int nameID) { return m_Block.m_Values.ContainsKey(nameID) || (shader != null && shader.m_Properties.Contains(nameID)); }
        public int FindPass(string passName)
        {
            return shader == null ? -1 : Array.FindIndex(shader.m_Passes, p => string.Equals(p, passName, StringComparison.OrdinalIgnoreCase));
        }
        public bool HasProperty(string name) { return HasProperty(Shader.PropertyToID(name)); }
        public void SetFloat(int nameID, float value) { m_Block.SetFloat(nameID, value); }
        public void SetFloat(string name, float value) { m_Block.SetFloat(name, value); }
        public void SetInt(int nameID, int value) { m_Block.SetFloat(nameID, value); }
        public void SetInt(string name, int value) { m_Block.SetFloat(name, value); }
        public void SetColor(int nameID, Color value) { m_Block.SetColor(nameID, value); }
        public void SetColor(string name, Color value) { m_Block.SetColor(name, value); }
        public void SetVector(int nameID, Vector4 value) { m_Block.SetVector(nameID, value); }
        public void SetVector(string name, Vector4 value) { m_Block.SetVector(name, value); }
        public void SetTexture(int nameID, Texture value) { m_Block.SetTexture(nameID, value); }
        public void SetTexture(string name, Texture value) { m_Block.SetTexture(name, value); }
        public float GetFloat(int nameID) { return m_Block.GetFloat(nameID); }
        public float GetFloat(string name) { return m_Block.GetFloat(Shader.PropertyToID(name)); }
        public int GetInt(string name) { return (int)GetFloat(name); }
        public Color GetColor(int nameID) { return m_Block.GetColor(nameID); }
        public Color GetColor(string name) { return m_Block.GetColor(Shader.PropertyToID(name)); }
        public Vector4 GetVector(int nameID) { return m_Block.GetVector(nameID); }
        public Vector4 GetVector(string name) { return m_Block.GetVector(Shader.PropertyToID(name)); }
        public Texture GetTexture(int nameID) { object v; return m_Block.m_Values.TryGetValue(nameID, out v) ? v as Texture : null; }
        public Texture GetTexture(string name) { return GetTexture(Shader.PropertyToID(name)); }
    }

    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Default = 7 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }
        internal byte[] m_Data;
        Color[] m_Pixels;
        public void Apply() { }
        /// <summary>Pixels outside the texture repeat it (the default wrap mode); unset pixels are clear.</summary>
        public Color GetPixel(int x, int y)
        {
            if (m_Pixels == null) return new Color(0, 0, 0, 0);
            x = ((x % width) + width) % width;
            y = ((y % height) + height) % height;
            return m_Pixels[y * width + x];
        }
        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= width || y >= height) return;
            if (m_Pixels == null) m_Pixels = new Color[width * height];
            m_Pixels[y * width + x] = color;
        }

        /// <summary>
        /// Places the textures left to right in rows as wide as this atlas (or the widest texture),
        /// then sizes the atlas to the powers of two that hold them. The rects are in UV space.
        /// Pixels are not copied.
        /// </summary>
        public Rect[] PackTextures(Texture2D[] textures, int padding)
        {
            int rowWidth = width, x = 0, y = 0, rowHeight = 0, usedWidth = 0;
            foreach (Texture2D t in textures) rowWidth = Mathf.Max(rowWidth, t.width);
            Rect[] rects = new Rect[textures.Length];
            for (int i = 0; i < textures.Length; i++)
            {
                Texture2D t = textures[i];
                if (x > 0 && x + t.width > rowWidth) { x = 0; y += rowHeight + padding; rowHeight = 0; }
                rects[i] = new Rect(x, y, t.width, t.height);
                usedWidth = Mathf.Max(usedWidth, x + t.width);
                rowHeight = Mathf.Max(rowHeight, t.height);
                x += t.width + padding;
            }
            width = PowerOfTwo(usedWidth);
            height = PowerOfTwo(y + rowHeight);
            for (int i = 0; i < rects.Length; i++)
                rects[i] = new Rect(rects[i].x / width, rects[i].y / height, rects[i].width / width, rects[i].height / height);
            return rects;
        }
        static int PowerOfTwo(int n) { int p = 1; while (p < n) p <<= 1; return p; }
    }

    public static class ImageConversion
    {
        /// <summary>Keeps the bytes and reads the size from a PNG header.</summary>
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            // Only PNG data is read here; Unity's LoadImage also reads JPG, which gives false in
            // this stub.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            tex.m_Data = data;
            tex.width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            tex.height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }
    }

    public class RenderTexture : Texture
    {
        public int depth { get; set; }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
        bool m_Created;
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0) { RenderTexture t = new RenderTexture(width, height, depthBuffer); t.Create(); return t; }
        public static void ReleaseTemporary(RenderTexture temp) { temp.Release(); }
        public bool Create() { m_Created = true; return true; }
        public bool IsCreated() { return m_Created; }
        public void Release() { m_Created = false; }
    }

    public class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0], m_Normals = new Vector3[0];
        int[] m_Triangles = new int[0];
        Vector2[] m_UV = new Vector2[0], m_UV2 = new Vector2[0];
        Color[] m_Colors = new Color[0];
        Color32[] m_Colors32 = new Color32[0];
        /// <summary>As Unity: the mesh keeps its own copy of what it is given and hands out copies.</summary>
        static T[] Copy<T>(T[] a) { return a == null ? new T[0] : (T[])a.Clone(); }
        public Vector3[] vertices { get { return Copy(m_Vertices); } set { m_Vertices = Copy(value); } }
        public int[] triangles { get { return Copy(m_Triangles); } set { m_Triangles = Copy(value); } }
        public Vector2[] uv { get { return Copy(m_UV); } set { m_UV = Copy(value); } }
        public Vector2[] uv2 { get { return Copy(m_UV2); } set { m_UV2 = Copy(value); } }
        public Vector3[] normals { get { return Copy(m_Normals); } set { m_Normals = Copy(value); } }
        public Color[] colors { get { return Copy(m_Colors); } set { m_Colors = Copy(value); } }
        public Color32[] colors32 { get { return Copy(m_Colors32); } set { m_Colors32 = Copy(value); } }
        public int vertexCount { get { return m_Vertices.Length; } }
        public int subMeshCount { get; set; } = 1;
        public Bounds bounds { get; set; }
        public void Clear()
        {
            m_Vertices = new Vector3[0];
            // Every array except the vertices goes through its setter, so each is replaced by a
            // fresh empty copy.
            triangles = new int[0];
            uv = new Vector2[0];
            uv2 = new Vector2[0];
            normals = new Vector3[0];
            colors = new Color[0];
            colors32 = new Color32[0];
        }
        public void SetVertices(List<Vector3> inVertices) { vertices = inVertices.ToArray(); }
        /// <summary>
        /// The submesh is ignored, so every call replaces the one triangle list, unlike Unity,
        /// which keeps triangles per submesh; bounds are not recalculated either, as Unity does by
        /// default.
        /// </summary>
        public void SetTriangles(int[] tris, int submesh) { triangles = tris; }
        public void SetTriangles(List<int> tris, int submesh) { triangles = tris.ToArray(); }
        /// <summary>
        /// Any channel other than 0 lands in uv2 here, while Unity keeps up to eight separate UV
        /// channels.
        /// </summary>
        public void SetUVs(int channel, List<Vector2> uvs) { if (channel == 0) uv = uvs.ToArray(); else uv2 = uvs.ToArray(); }
        public void SetColors(List<Color> inColors) { colors = inColors.ToArray(); }
        public void SetColors(List<Color32> inColors) { colors32 = inColors.ToArray(); }
        public void SetColors(Color[] inColors, int start, int length) { colors = new ArraySegment<Color>(inColors, start, length).ToArray(); }
        public void SetVertices<T>(Unity.Collections.NativeArray<T> inVertices, int start, int length) where T : struct
        {
            vertices = Array.ConvertAll(new ArraySegment<T>(inVertices.m_Array, start, length).ToArray(), v => (Vector3)(Unity.Mathematics.float3)(object)v);
        }
        public void SetUVs<T>(int channel, Unity.Collections.NativeArray<T> uvs, int start, int length) where T : struct
        {
            Vector2[] a = Array.ConvertAll(new ArraySegment<T>(uvs.m_Array, start, length).ToArray(), v => (Vector2)(Unity.Mathematics.float2)(object)v);
            if (channel == 0) uv = a; else uv2 = a;
        }
        /// <summary>
        /// Topology, submesh and calculateBounds are ignored: the indices are stored as triangles
        /// and bounds stay as they were, while Unity records the topology per submesh and
        /// recalculates bounds by default.
        /// </summary>
        public void SetIndices(int[] indices, int start, int length, MeshTopology topology, int submesh, bool calculateBounds = true)
        {
            triangles = new ArraySegment<int>(indices, start, length).ToArray();
        }
        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0) { bounds = new Bounds(); return; }
            Bounds b = new Bounds(m_Vertices[0], Vector3.zero);
            foreach (Vector3 v in m_Vertices) b.Encapsulate(v);
            bounds = b;
        }
    }

    public enum MeshTopology { Triangles = 0, Quads = 2, Lines = 3, LineStrip = 4, Points = 5 }

    public class MeshFilter : Component
    {
        Mesh m_Mesh;
        public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; } }
        /// <summary>
        /// Unity hands out a copy of the shared mesh on the first read of mesh; here the same mesh
        /// as sharedMesh comes back, and a new one is made only when there is none.
        /// </summary>
        public Mesh mesh { get { return m_Mesh ?? (m_Mesh = new Mesh()); } set { m_Mesh = value; } }
    }

    public class Renderer : Component
    {
        Material[] m_Materials = new Material[0];
        MaterialPropertyBlock m_Block;
        bool m_Instanced;
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { m_Materials = new[] { value }; }
        }
        public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; } }
        /// <summary>As Unity: the first read gives the renderer its own copies of its materials.</summary>
        public Material material { get { return materials.Length > 0 ? m_Materials[0] : null; } set { m_Materials = new[] { value }; m_Instanced = true; } }
        public Material[] materials
        {
            get
            {
                if (!m_Instanced)
                {
                    m_Materials = Array.ConvertAll(m_Materials, m => m == null ? null : new Material(m) { name = m.name + " (Instance)" });
                    m_Instanced = true;
                }
                return (Material[])m_Materials.Clone();
            }
            set { m_Materials = value ?? new Material[0]; m_Instanced = true; }
        }
        public void GetSharedMaterials(List<Material> m) { m.Clear(); m.AddRange(m_Materials); }
        public void SetPropertyBlock(MaterialPropertyBlock properties) { m_Block = properties; }
        public void GetPropertyBlock(MaterialPropertyBlock dest)
        {
            dest.Clear();
            if (m_Block != null) foreach (KeyValuePair<int, object> kv in m_Block.m_Values) dest.m_Values[kv.Key] = kv.Value;
        }
        public virtual Bounds bounds
        {
            get
            {
                MeshFilter f = GetComponent<MeshFilter>();
                Mesh m = f != null ? f.sharedMesh : null;
                Bounds local = m != null ? m.bounds : new Bounds();
                // The local box is moved and scaled but not rotated, so a rotated renderer gets a
                // box smaller than Unity's, which encloses the rotated corners. For example, a
                // unit cube rotated 45° about y gives size 1 on x here, where Unity gives about
                // 1.41.
                return new Bounds(transform.TransformPoint(local.center), Vector3.Scale(local.size, transform.lossyScale));
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones { get; set; } = new Transform[0];
        public Transform rootBone { get; set; }
        /// <summary>
        /// Bounds come from a MeshFilter through the base class and do not use this mesh. Without a
        /// filter the box is centred on the transform with zero size, whereas Unity uses the
        /// skinned mesh's bounds.
        /// </summary>
        public Mesh sharedMesh { get; set; }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[0];
        public Color startColor { get; set; } = Color.white;
        public int positionCount
        {
            get { return m_Positions.Length; }
            set { Array.Resize(ref m_Positions, value); }
        }
        public void SetPosition(int index, Vector3 position) { m_Positions[index] = position; }
        public Vector3 GetPosition(int index) { return m_Positions[index]; }
    }

    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        readonly List<KeyValuePair<Rendering.CameraEvent, Rendering.CommandBuffer>> m_Buffers = new List<KeyValuePair<Rendering.CameraEvent, Rendering.CommandBuffer>>();
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public Color backgroundColor { get; set; }
        public RenderTexture targetTexture { get; set; }
        public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
        public float aspect { get { return pixelWidth / (float)pixelHeight; } }

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Object o in FindObjectsOfType(typeof(Camera)))
                {
                    Camera c = (Camera)o;
                    if (c.enabled && c.CompareTag("MainCamera")) return c;
                }
                return null;
            }
        }

        public Matrix4x4 worldToCameraMatrix { get { return Matrix4x4.Scale(new Vector3(1, 1, -1)) * transform.worldToLocalMatrix; } }
        public Matrix4x4 cameraToWorldMatrix { get { return worldToCameraMatrix.inverse; } }
        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (orthographic)
                {
                    float h = orthographicSize, w = h * aspect;
                    return Matrix4x4.Ortho(-w, w, -h, h, nearClipPlane, farClipPlane);
                }
                return Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector4 clip = projectionMatrix * worldToCameraMatrix * new Vector4(position.x, position.y, position.z, 1f);
            float w = Mathf.Abs(clip.w) < 1E-08f ? 1f : clip.w;
            Vector3 view = transform.InverseTransformPoint(position);
            return new Vector3((clip.x / w + 1f) * 0.5f, (clip.y / w + 1f) * 0.5f, view.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Matrix4x4 inv = (projectionMatrix * worldToCameraMatrix).inverse;
            Vector3 near = inv.MultiplyPoint(new Vector3(position.x * 2f - 1f, position.y * 2f - 1f, -1f));
            Vector3 far = inv.MultiplyPoint(new Vector3(position.x * 2f - 1f, position.y * 2f - 1f, 1f));
            Vector3 dir = (far - near).normalized;
            float along = position.z / Mathf.Max(Vector3.Dot(dir, transform.forward), 1E-06f);
            return transform.position + (orthographic ? near - transform.position + dir * position.z : dir * along);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));
        }
        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 far = ViewportToWorldPoint(new Vector3(position.x, position.y, farClipPlane));
            return new Ray(near, far - near);
        }
        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(new Vector3(position.x / pixelWidth, position.y / pixelHeight, 0f));
        }

        public void AddCommandBuffer(Rendering.CameraEvent evt, Rendering.CommandBuffer buffer)
        {
            m_Buffers.Add(new KeyValuePair<Rendering.CameraEvent, Rendering.CommandBuffer>(evt, buffer));
        }
        public void RemoveCommandBuffer(Rendering.CameraEvent evt, Rendering.CommandBuffer buffer)
        {
            m_Buffers.RemoveAll(b => b.Key == evt && b.Value == buffer);
        }
    }

    public static class Graphics
    {
        /// <summary>This frame's executed commands and drawn meshes with their materials (cleared as each frame begins), for a test to read.</summary>
        public static readonly List<string> executed = new List<string>();
        public static readonly List<KeyValuePair<Mesh, Material>> drawn = new List<KeyValuePair<Mesh, Material>>();
        internal static void BeginFrame() { executed.Clear(); drawn.Clear(); }

        public static void ExecuteCommandBuffer(Rendering.CommandBuffer buffer) { executed.AddRange(buffer.commands); }
        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer) { drawn.Add(new KeyValuePair<Mesh, Material>(mesh, material)); }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
    public enum CullMode { Off, Front, Back }
    public enum BlendMode { Zero, One, DstColor, SrcColor, OneMinusDstColor, SrcAlpha, OneMinusSrcColor, DstAlpha, OneMinusDstAlpha, SrcAlphaSaturate, OneMinusSrcAlpha }
    public enum CameraEvent { BeforeDepthTexture, AfterDepthTexture, BeforeForwardOpaque = 4, AfterForwardOpaque = 5, BeforeImageEffects = 18, AfterImageEffects = 19, AfterEverything = 20 }

    /// <summary>Records what the code asks it to draw, as text lines a test can read.</summary>
    public class CommandBuffer : IDisposable
    {
        public readonly List<string> commands = new List<string>();
        public string name { get; set; } = "";
        public void Clear() { commands.Clear(); instanced.Clear(); }
        public void Release() { commands.Clear(); }
        public void Dispose() { commands.Clear(); }
        public void ClearRenderTarget(bool clearDepth, bool clearColor, Color backgroundColor, float depth = 1f)
        {
            commands.Add("ClearRenderTarget " + clearDepth + " " + clearColor + " " + backgroundColor);
        }
        public void DrawRenderer(Renderer renderer, Material material, int submeshIndex = 0, int shaderPass = -1)
        {
            commands.Add("DrawRenderer " + (renderer != null ? renderer.name : "null") + " " + (material != null ? material.name : "null"));
        }
        public void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int submeshIndex = 0, int shaderPass = -1)
        {
            commands.Add("DrawMesh " + (mesh != null ? mesh.name : "null"));
        }
        /// <summary>Instanced draws as recorded, with the matrices and property block they were given.</summary>
        public readonly List<KeyValuePair<Matrix4x4[], MaterialPropertyBlock>> instanced = new List<KeyValuePair<Matrix4x4[], MaterialPropertyBlock>>();
        public void DrawMeshInstanced(Mesh mesh, int submeshIndex, Material material, int shaderPass, Matrix4x4[] matrices, int count, MaterialPropertyBlock properties)
        {
            commands.Add("DrawMeshInstanced " + (mesh != null ? mesh.name : "null") + " " + submeshIndex + " " + count);
            instanced.Add(new KeyValuePair<Matrix4x4[], MaterialPropertyBlock>((Matrix4x4[])matrices.Clone(), properties));
        }
        public void SetRenderTarget(RenderTargetIdentifier rt) { commands.Add("SetRenderTarget " + rt); }
        public void SetViewProjectionMatrices(Matrix4x4 view, Matrix4x4 proj) { commands.Add("SetViewProjectionMatrices"); }
    }

    public static class CommandBufferPool
    {
        public static CommandBuffer Get(string name) { return new CommandBuffer { name = name }; }
        public static CommandBuffer Get() { return new CommandBuffer(); }
        /// <summary>
        /// Get always makes a new buffer, so a released buffer is only cleared and is never handed
        /// out again, unlike Unity's pool, which reuses it.
        /// </summary>
        public static void Release(CommandBuffer buffer) { buffer.Clear(); }
    }

    public struct RenderTargetIdentifier
    {
        readonly string m_Name;
        public RenderTargetIdentifier(Texture tex) { m_Name = tex != null ? tex.name : "null"; }
        public static implicit operator RenderTargetIdentifier(Texture tex) { return new RenderTargetIdentifier(tex); }
        public override string ToString() { return m_Name; }
    }
}
