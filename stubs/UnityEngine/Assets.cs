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

        public static T[] LoadAll<T>(string path) where T : Object
        {
            var l = new List<T>();
            string pre = Norm(path);
            foreach (var kv in s_Assets)
            {
                if (pre.Length == 0 || kv.Key.StartsWith(pre + "/", StringComparison.OrdinalIgnoreCase) || string.Equals(kv.Key, pre, StringComparison.OrdinalIgnoreCase))
                {
                    foreach (var o in kv.Value) if (o is T t) l.Add(t);
                }
            }
            return l.ToArray();
        }

        public static void UnloadAsset(Object assetToUnload) { }

        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }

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

    public partial class Texture : Object
    {
        public int width { get; set; } = 1;
        public int height { get; set; } = 1;
    }

    public partial class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public static Texture2D whiteTexture => new Texture2D(4, 4);
    }

    public partial class Sprite : Object
    {
        public Texture2D texture { get; set; }
        public static Sprite Create(Texture2D texture) => new Sprite { texture = texture };
    }

    public partial class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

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
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => m_Props.TryGetValue("_MainTex", out var t) ? (Texture)t : null; set => m_Props["_MainTex"] = value; }
        public int renderQueue { get; set; } = 2000;

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            shader = source.shader;
            m_Name = source.m_Name;
            foreach (var kv in source.m_Props) m_Props[kv.Key] = kv.Value;
        }

        public bool HasProperty(string name) => m_Props.ContainsKey(name);
        public void SetFloat(string name, float value) => m_Props[name] = value;
        public float GetFloat(string name) => m_Props.TryGetValue(name, out var v) && v is float f ? f : 0f;
        public void SetInt(string name, int value) => m_Props[name] = (float)value;
        public int GetInt(string name) => (int)GetFloat(name);
        public void SetColor(string name, Color value) => m_Props[name] = value;
        public Color GetColor(string name) => m_Props.TryGetValue(name, out var v) && v is Color c ? c : Color.white;
        public void SetTexture(string name, Texture value) => m_Props[name] = value;
        public void SetVector(string name, Vector3 value) => m_Props[name] = value;
        public void EnableKeyword(string keyword) { }
        public void DisableKeyword(string keyword) { }

        internal override Object CloneAsset() => new Material(this);
    }

    public partial class Mesh : Object { }

    // `material`/`materials` give this renderer its own copies on first use, like the engine.
    public partial class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] Material[] m_Materials = new Material[0];
        [NonSerialized] bool m_Instanced;

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        public bool isVisible => m_Enabled && m_GameObject != null && m_GameObject.IsLive;
        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get => m_Materials.Length > 0 ? m_Materials[0] : null;
            set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
        }

        public Material[] sharedMaterials { get => (Material[])m_Materials.Clone(); set => m_Materials = (Material[])(value ?? new Material[0]).Clone(); }

        public Material material
        {
            get { Instance(); return sharedMaterial; }
            set { sharedMaterial = value; m_Instanced = true; }
        }

        public Material[] materials
        {
            get { Instance(); return (Material[])m_Materials.Clone(); }
            set { sharedMaterials = value; m_Instanced = true; }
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
        [NonSerialized] bool m_Paused;
        [NonSerialized] double m_StartedAt;

        public bool isPlaying => m_Playing && !m_Paused && (loop || Time.timeAsDouble - m_StartedAt < duration - 1e-6);
        public bool isPaused => m_Paused;
        public bool isStopped => !isPlaying && !m_Paused;
        public bool IsAlive() => isPlaying;
        public bool IsAlive(bool withChildren) => isPlaying;
        public float time => m_Playing ? (float)(Time.timeAsDouble - m_StartedAt) : 0f;

        public void Play() => Play(true);
        public void Play(bool withChildren) => Each(withChildren, p => { if (!p.m_Playing || p.m_Paused || !p.isPlaying) { if (!p.m_Paused) p.m_StartedAt = Time.timeAsDouble; p.m_Playing = true; p.m_Paused = false; } });
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) => Each(withChildren, p => { p.m_Playing = false; p.m_Paused = false; });
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) => Stop(withChildren);
        public void Pause() => Pause(true);
        public void Pause(bool withChildren) => Each(withChildren, p => { if (p.m_Playing) p.m_Paused = true; });
        public void Clear() => Clear(true);
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { }
        public void Emit(int count) { }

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

    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }

    public partial class AudioClip : Object
    {
        public float length { get; set; } = 1f;
        public int frequency { get; set; } = 44100;
        public int channels { get; set; } = 1;
        public int samples => (int)(length * frequency);
        public bool LoadAudioData() => true;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { m_Name = name, length = lengthSamples / (float)frequency, channels = channels, frequency = frequency };
    }

    // Keeps play state in game time; no sound is made.
    public partial class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public float spatialBlend;
        public int priority = 128;
        public float minDistance = 1f;
        public float maxDistance = 500f;
        public bool ignoreListenerPause;
        public bool ignoreListenerVolume;
        [NonSerialized] bool m_Playing;
        [NonSerialized] bool m_Paused;
        [NonSerialized] double m_StartedAt;
        [NonSerialized] float m_PausedAt;

        public bool isPlaying => m_Playing && !m_Paused && (loop || clip == null || Elapsed < clip.length);
        float Elapsed => (float)(Time.timeAsDouble - m_StartedAt) * Math.Abs(pitch);

        public float time
        {
            get => !m_Playing ? 0f : m_Paused ? m_PausedAt : clip != null && loop && clip.length > 0 ? Elapsed % clip.length : Elapsed;
            set { m_StartedAt = Time.timeAsDouble - value / Math.Max(Math.Abs(pitch), 1e-6f); m_PausedAt = value; }
        }

        public void Play() { m_Playing = true; m_Paused = false; m_StartedAt = Time.timeAsDouble; }
        public void Play(ulong delay) => Play();
        public void PlayDelayed(float delay) { Play(); m_StartedAt += delay; }
        public void PlayScheduled(double time) => Play();
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        public void Stop() { m_Playing = false; m_Paused = false; }
        public void Pause() { if (m_Playing && !m_Paused) { m_PausedAt = time; m_Paused = true; } }
        public void UnPause() { if (m_Paused) { m_Paused = false; time = m_PausedAt; } }
        public void SetScheduledEndTime(double time) { }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }

        internal override void EngineSetActive(bool active)
        {
            if (active && enabled && playOnAwake && clip != null) Play();
            else if (!active) Stop();
        }

        internal override void OnEnabledChanged(bool value)
        {
            if (!value) Stop();
            else if (playOnAwake && clip != null) Play();
        }
    }

    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    // Projects for an orthographic or perspective camera looking along its forward, over Screen.width x Screen.height pixels.
    public partial class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public float depth;
        public int cullingMask = -1;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        [NonSerialized] float m_Aspect = -1f;

        public float aspect { get => m_Aspect > 0 ? m_Aspect : Screen.width / (float)Screen.height; set => m_Aspect = value; }
        public void ResetAspect() => m_Aspect = -1f;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;

        public static Camera main
        {
            get
            {
                foreach (var c in EngineLoop.s_Cameras)
                {
                    if (c.isActiveAndEnabled && (c.m_GameObject.tag == "MainCamera" || c.m_GameObject.m_Name == "Main Camera")) return c;
                }
                return null;
            }
        }

        public static Camera[] allCameras => EngineLoop.s_Cameras.FindAll(c => c.isActiveAndEnabled).ToArray();
        public static int allCamerasCount => allCameras.Length;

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
        public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        public Vector3 ViewportToScreenPoint(Vector3 v) => new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
    }

    public partial class Screen
    {
        static int s_Width = 1920, s_Height = 1080;

        public static int width => s_Width;
        public static int height => s_Height;
        public static bool fullScreen { get; set; }
        public static float dpi => 96f;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_Width = width;
            s_Height = height;
            fullScreen = fullscreen;
        }
    }

}
