// Stand-in for Unity's Resources, asset types, renderers, particles, audio, Camera and Screen (engine not available here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    // Assets are registered by the host (stand-in API: BuildingAssets, Add); ScriptableObjects may come from Resources/<name>.json.
    // One name may hold assets of several types (a sprite and a prefab); Load(path, type) takes the first of that type.
    public partial class Resources
    {
        static readonly Dictionary<string, List<Object>> s_Assets = new Dictionary<string, List<Object>>(StringComparer.OrdinalIgnoreCase);

        // While true, new GameObjects (and their clones) are assets: outside the scene, no life-cycle messages.
        public static bool BuildingAssets { get; set; }

        public static void Add(string path, Object asset)
        {
            if (asset != null && string.IsNullOrEmpty(asset.m_Name)) asset.name = Path.GetFileName(path);
            if (!s_Assets.TryGetValue(Norm(path), out var l)) s_Assets[Norm(path)] = l = new List<Object>();
            l.RemoveAll(o => o == null || asset != null && o.GetType() == asset.GetType());
            if (asset != null) l.Add(asset);
        }

        static string Norm(string path) => path.Replace('\\', '/').Trim('/');

        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type systemTypeInstance)
        {
            bool component = typeof(Component).IsAssignableFrom(systemTypeInstance);
            if (s_Assets.TryGetValue(Norm(path), out var l))
            {
                foreach (var o in l)
                {
                    if (o == null) continue;
                    if (systemTypeInstance.IsInstanceOfType(o)) return o;
                    if (component && o is GameObject go && go.GetComponent(systemTypeInstance) is Component c) return c;
                }
            }
            if (typeof(ScriptableObject).IsAssignableFrom(systemTypeInstance)) return LoadJson(path, systemTypeInstance);
            return null;
        }

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        static Object LoadJson(string path, Type type)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(dir)) return null;
            string want = Norm(path) + ".json";
            foreach (var f in Directory.EnumerateFiles(dir, "*.json", SearchOption.AllDirectories))
            {
                string rel = Path.GetRelativePath(dir, f).Replace('\\', '/');
                if (!string.Equals(rel, want, StringComparison.OrdinalIgnoreCase)) continue;
                var so = ScriptableObject.CreateInstance(type);
                so.name = Path.GetFileNameWithoutExtension(f);
                FillFromJson(so, File.ReadAllText(f));
                Add(path, so);
                return so;
            }
            return null;
        }

        static readonly JsonSerializerOptions s_Json = new JsonSerializerOptions { IncludeFields = true, ReadCommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };

        // Like JsonUtility.FromJsonOverwrite: public (and [SerializeField]) fields present in the JSON are set.
        internal static void FillFromJson(object target, string json)
        {
            using var doc = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
            for (var t = target.GetType(); t != null && t != typeof(ScriptableObject); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))) continue;
                    if (doc.RootElement.TryGetProperty(f.Name, out var v)) f.SetValue(target, v.Deserialize(f.FieldType, s_Json));
                }
            }
        }
    }

    public partial class Texture2D : Object
    {
        /// <summary>
        /// Each read makes a new empty Texture2D, while Unity returns one shared small white
        /// texture.
        /// </summary>
        public static Texture2D whiteTexture => new Texture2D();
    }

    public partial class Sprite : Object
    {
        /// <summary>
        /// The texture argument is ignored and the sprite holds no image, while Unity builds the
        /// sprite from a region of the given texture.
        /// </summary>
        public static Sprite Create(Texture2D texture) => new Sprite();
    }

    public partial class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        /// <summary>
        /// Any name gives a shader, made on first request and reused after that, while Unity
        /// returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            if (!s_Shaders.TryGetValue(name, out var s)) s_Shaders[name] = s = new Shader { m_Name = name };
            return s;
        }
    }

    public partial class Material : Object
    {
        readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();

        public Shader shader { get; set; }

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            shader = source.shader;
            m_Name = source.m_Name;
            foreach (var kv in source.m_Props) m_Props[kv.Key] = kv.Value;
        }

        public void SetFloat(string name, float value) => m_Props[name] = value;

        internal override Object CloneAsset() => new Material(this);
    }

    // `material`/`materials` give this renderer its own copies on first use, like the engine.
    public partial class Renderer : Component
    {
        [SerializeField] Material[] m_Materials = new Material[0];
        [NonSerialized] bool m_Instanced;

        public Material sharedMaterial
        {
            get => m_Materials.Length > 0 ? m_Materials[0] : null;
            set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
        }

        public Material material
        {
            get { Instance(); return sharedMaterial; }
        }

        public Material[] materials
        {
            get { Instance(); return (Material[])m_Materials.Clone(); }
        }

        void Instance()
        {
            if (m_Materials.Length == 0) m_Materials = new[] { new Material((Shader)null) };
            if (m_Instanced) return;
            m_Instanced = true;
            for (int i = 0; i < m_Materials.Length; i++)
            {
                m_Materials[i] = m_Materials[i] == null ? new Material((Shader)null) : new Material(m_Materials[i]) { m_Name = m_Materials[i].m_Name + " (Instance)" };
            }
        }
    }

    public partial class MeshRenderer : Renderer { }
    public partial class SkinnedMeshRenderer : Renderer { }
    // Plays for `duration` seconds of game time (or until stopped when looping); Play/Stop include children by default.
    public partial class ParticleSystem : Component
    {
        public float duration = 1f;
        public bool loop;
        public bool playOnAwake = true;
        [NonSerialized] bool m_Playing;
        [NonSerialized] double m_StartedAt;

        public bool isPlaying => m_Playing && (loop || Time.timeAsDouble - m_StartedAt < duration - 1e-6);

        public void Play() => Play(true);
        public void Play(bool withChildren) => Each(withChildren, p => { if (!p.m_Playing || !p.isPlaying) { p.m_StartedAt = Time.timeAsDouble; p.m_Playing = true; } });
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) => Each(withChildren, p => p.m_Playing = false);

        void Each(bool withChildren, Action<ParticleSystem> a)
        {
            if (!withChildren || m_GameObject == null) { a(this); return; }
            foreach (var p in m_GameObject.GetComponentsInChildren<ParticleSystem>(true)) a(p);
        }

        internal override void EngineSetActive(bool active)
        {
            if (active && playOnAwake) Play(false);
            else if (!active) Stop(false);
        }
    }

    // No sound is made: the code only finds sources and switches them on and off (Behaviour.enabled).
    public partial class AudioSource : Behaviour
    {
    }

    // Projects for an orthographic or perspective camera looking along its forward, over Screen.width x Screen.height pixels.
    public partial class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;

        public float aspect => Screen.width / (float)Screen.height;

        public static Camera main
        {
            get
            {
                foreach (var c in EngineLoop.s_Cameras)
                {
                    // A camera also counts when its object is named "Main Camera", while Unity
                    // picks only an enabled camera tagged MainCamera.
                    if (c.isActiveAndEnabled && (c.m_GameObject.tag == "MainCamera" || c.m_GameObject.m_Name == "Main Camera")) return c;
                }
                return null;
            }
        }

        // Half extents of the view at distance z.
        Vector2 Half(float z)
        {
            float hy = orthographic ? orthographicSize : Math.Abs(z) * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector2(hy * aspect, hy);
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var t = transform;
            var l = Quaternion.Inverse(t.rotation) * (p - t.position);
            var h = Half(l.z);
            if (h.y < 1e-9f) return new Vector3(0.5f, 0.5f, l.z);
            return new Vector3(l.x / h.x * 0.5f + 0.5f, l.y / h.y * 0.5f + 0.5f, l.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            var t = transform;
            var h = Half(v.z);
            var l = new Vector3((v.x - 0.5f) * 2f * h.x, (v.y - 0.5f) * 2f * h.y, v.z);
            return t.position + t.rotation * l;
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var v = WorldToViewportPoint(p);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
    }

    public partial class Screen
    {
        /// <summary>
        /// The screen is fixed at 1920 by 1080 pixels, while Unity reports the real size of the
        /// game window.
        /// </summary>
        static int s_Width = 1920, s_Height = 1080;

        public static int width => s_Width;
        public static int height => s_Height;
    }

}
