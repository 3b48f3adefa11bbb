// Stand-in for UnityEngine: rendering (Camera, Renderer, Mesh, Material, Shader, textures, Light, Animator, GUI) — nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        private static readonly List<Camera> s_all = new List<Camera>();

        public Camera() { s_all.Add(this); }

        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public RenderTexture targetTexture;

        private static float aspect { get { return (float)Screen.width / Screen.height; } }

        // The enabled camera on an active object tagged "MainCamera" or named "Main Camera"; else the first one.
        public static Camera main
        {
            get
            {
                s_all.RemoveAll(c => c.m_destroyed);
                Camera first = null;
                foreach (Camera c in s_all)
                {
                    GameObject go = c.m_gameObject;
                    if (go == null || go.m_isAsset || !c.isActiveAndEnabled) continue;
                    // Unity's Camera.main looks only for the MainCamera tag and gives null when no
                    // enabled camera has it; the "Main Camera" name match and the fallback to the
                    // first usable camera are this stub's own.
                    if (go.tag == "MainCamera" || go.name == "Main Camera") return c;
                    if (first == null) first = c;
                }
                return first;
            }
        }

        // Screen and world are related by a plain orthographic mapping of the camera's view.
        private Vector2 HalfSize
        {
            get
            {
                // Unity projects a perspective camera through fieldOfView and depth; here every
                // camera maps like an orthographic one, with orthographicSize (raised to at least
                // 1 when not orthographic) as half the view height.
                float h = orthographic ? orthographicSize : Mathf.Max(orthographicSize, 1f);
                return new Vector2(h * aspect, h);
            }
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector2 half = HalfSize;
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * half.x, (position.y - 0.5f) * 2f * half.y, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector2 half = HalfSize;
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(local.x / (2f * half.x) + 0.5f, local.y / (2f * half.y) + 0.5f, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }

        /// <summary>
        /// Unity builds a ray from the camera through the given point; here the ray is empty and
        /// the point is ignored.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray();
        }
    }

    public class Renderer : Component
    {
        private Material m_material = new Material((Shader)null) { name = "Default-Material" };
        private bool m_instanced;

        public bool enabled = true;

        public Material sharedMaterial
        {
            get { return m_material; }
            set { m_material = value; m_instanced = false; }
        }

        // Unity: the first use gives the renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (!m_instanced && m_material != null)
                {
                    string original = m_material.name;
                    m_material = (Material)Instantiate(m_material);
                    m_material.name = original + " (Instance)";
                    m_instanced = true;
                }
                return m_material;
            }
            set { m_material = value; m_instanced = true; }
        }

        public Material[] materials
        {
            // Unity gives one instance per material slot; a renderer here has a single slot, so
            // the array holds that one instance, or is empty when the material is null.
            get { Material m = material; return m == null ? new Material[0] : new[] { m }; }
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public sealed class TrailRenderer : Renderer
    {
        public float time = 5f;
    }

    public sealed class MeshFilter : Component
    {
        private Mesh m_mesh;

        public Mesh sharedMesh { get { return m_mesh; } set { m_mesh = value; } }

        public Mesh mesh
        {
            // Unity's mesh getter hands out a copy of the shared mesh on first use; here it
            // returns the shared mesh itself, creating an empty one only when none is set, so
            // edits through mesh also change sharedMesh.
            get { if (m_mesh == null) m_mesh = new Mesh(); return m_mesh; }
            set { m_mesh = value; }
        }
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector4[] tangents = new Vector4[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];

        /// <summary>
        /// Unity recomputes bounds and normals from the vertices; both calls do nothing here.
        /// </summary>
        public void RecalculateBounds() { }
        public void RecalculateNormals() { }
    }

    public sealed class Shader : Object
    {
        /// <summary>
        /// Unity returns null for a shader it cannot find; here every name gives a new shader
        /// carrying that name.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    // Properties are kept by name so that what is set can be read back.
    public class Material : Object
    {
        private Dictionary<string, float> m_floats = new Dictionary<string, float>();
        private Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
        private Dictionary<string, Vector4> m_vectors = new Dictionary<string, Vector4>();

        public Material(Shader shader) { this.shader = shader; }

        private void CopyFrom(Material source)
        {
            m_floats = new Dictionary<string, float>(source.m_floats);
            m_colors = new Dictionary<string, Color>(source.m_colors);
            m_vectors = new Dictionary<string, Vector4>(source.m_vectors);
            renderQueue = source.renderQueue;
        }

        internal override void OnShallowCloned() { CopyFrom(this); }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        /// <summary>
        /// Unity answers from the shader's properties; here every name counts as present.
        /// </summary>
        public bool HasProperty(string propertyName) { return true; }

        public void SetFloat(string propertyName, float value) { m_floats[propertyName] = value; }
        public float GetFloat(string propertyName) { float v; return m_floats.TryGetValue(propertyName, out v) ? v : 0f; }
        public int GetInt(string propertyName) { return (int)GetFloat(propertyName); }
        public void SetColor(string propertyName, Color color) { m_colors[propertyName] = color; }
        public Color GetColor(string propertyName) { Color c; return m_colors.TryGetValue(propertyName, out c) ? c : Color.white; }
        public void SetVector(string propertyName, Vector4 vector) { m_vectors[propertyName] = vector; }
    }

    public class Texture : Object
    {
        internal int m_width;
        internal int m_height;

        public int width { get { return m_width; } }
        public int height { get { return m_height; } }
        public FilterMode filterMode { get; set; }
        public int anisoLevel { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        private Color32[] m_pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { Resize(width, height); }

        private void Resize(int width, int height)
        {
            m_width = Math.Max(1, width);
            m_height = Math.Max(1, height);
            m_pixels = new Color32[m_width * m_height];
        }

        internal override void OnShallowCloned() { m_pixels = (Color32[])m_pixels.Clone(); }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= m_width || y >= m_height) return;
            m_pixels[y * m_width + x] = color;
        }

        public Color GetPixel(int x, int y)
        {
            x = Mathf.Clamp(x, 0, m_width - 1);
            y = Mathf.Clamp(y, 0, m_height - 1);
            return m_pixels[y * m_width + x];
        }

        public void Apply() { }
        public void Apply(bool updateMipmaps) { }

        // Takes the size from a PNG or JPEG header; the pixels stay blank (a placeholder).
        public bool LoadImage(byte[] data)
        {
            int w, h;
            if (!ImageSize(data, out w, out h)) return false;
            Resize(w, h);
            return true;
        }

        private static bool ImageSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d == null) return false;
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return w > 0 && h > 0;
            }
            for (int i = 2; d.Length > 4 && d[0] == 0xFF && d[1] == 0xD8 && i + 9 < d.Length;)
            {
                if (d[i] != 0xFF) return false;
                byte marker = d[i + 1];
                int len = (d[i + 2] << 8) | d[i + 3];
                if (marker >= 0xC0 && marker <= 0xC3)
                {
                    h = (d[i + 5] << 8) | d[i + 6];
                    w = (d[i + 7] << 8) | d[i + 8];
                    return w > 0 && h > 0;
                }
                i += 2 + len;
            }
            return false;
        }

        // A real PNG (8-bit RGBA, rows bottom-up as Unity's pixel rows).
        public byte[] EncodeToPNG()
        {
            byte[] raw = new byte[m_height * (1 + m_width * 4)];
            int p = 0;
            for (int y = m_height - 1; y >= 0; y--)
            {
                raw[p++] = 0;
                for (int x = 0; x < m_width; x++)
                {
                    Color32 c = m_pixels[y * m_width + x];
                    raw[p++] = c.r; raw[p++] = c.g; raw[p++] = c.b; raw[p++] = c.a;
                }
            }
            using (MemoryStream png = new MemoryStream())
            {
                png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
                byte[] ihdr = new byte[13];
                PutInt(ihdr, 0, m_width);
                PutInt(ihdr, 4, m_height);
                ihdr[8] = 8; ihdr[9] = 6;
                Chunk(png, "IHDR", ihdr);
                Chunk(png, "IDAT", Zlib(raw));
                Chunk(png, "IEND", new byte[0]);
                return png.ToArray();
            }
        }

        private static void PutInt(byte[] b, int at, int v)
        {
            b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
        }

        private static byte[] Zlib(byte[] data)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                ms.WriteByte(0x78); ms.WriteByte(0x9C);
                using (DeflateStream z = new DeflateStream(ms, CompressionMode.Compress, true)) z.Write(data, 0, data.Length);
                uint a = 1, b = 0;
                foreach (byte x in data) { a = (a + x) % 65521; b = (b + a) % 65521; }
                byte[] adler = new byte[4];
                PutInt(adler, 0, (int)((b << 16) | a));
                ms.Write(adler, 0, 4);
                return ms.ToArray();
            }
        }

        private static uint[] s_crcTable;

        private static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] len = new byte[4];
            PutInt(len, 0, data.Length);
            s.Write(len, 0, 4);
            byte[] body = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
            Buffer.BlockCopy(data, 0, body, 4, data.Length);
            s.Write(body, 0, body.Length);
            if (s_crcTable == null)
            {
                uint[] t = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    t[n] = c;
                }
                s_crcTable = t;
            }
            uint crc = 0xFFFFFFFFu;
            foreach (byte x in body) crc = s_crcTable[(crc ^ x) & 0xFF] ^ (crc >> 8);
            byte[] crcBytes = new byte[4];
            PutInt(crcBytes, 0, (int)(crc ^ 0xFFFFFFFFu));
            s.Write(crcBytes, 0, 4);
        }
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            m_width = width;
            m_height = height;
        }

        public RenderTextureFormat format { get; set; }
        public bool generateMips { get; set; }

        // Nothing is drawn, so the texture holds no memory to free.
        public void Release() { }
    }

    public sealed class Light : Behaviour
    {
        public int cullingMask = -1;
    }

    // Keeps the state last asked for (nothing is animated).
    public sealed class Animator : Behaviour
    {
        internal string m_state;

        public void CrossFade(string stateName, float transitionDuration) { m_state = stateName; }
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { m_state = stateName; }
        public void Play(string stateName) { m_state = stateName; }
        public void Update(float deltaTime) { }
    }

    public static class StaticBatchingUtility
    {
        /// <summary>
        /// Unity merges the static meshes under the root for batching; nothing is combined here.
        /// </summary>
        public static void Combine(GameObject staticBatchRoot) { }
    }

    public sealed class GUILayoutOption { }

    // Immediate-mode GUI: nothing is drawn and no button is ever pressed.
    public static class GUI
    {
        public static Color contentColor { get; set; } = Color.white;
        public static bool Button(Rect position, string text) { return false; }
    }

    public static class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) { }
        public static bool Button(string text, params GUILayoutOption[] options) { return false; }
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        /// <summary>
        /// Unity returns the position after the user scrolls; with no input here the position comes
        /// back unchanged.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
    }
}
