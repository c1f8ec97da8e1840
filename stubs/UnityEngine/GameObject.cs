// Stand-in for Unity's GameObject, Component and Behaviour (engine not available here): components, activity, lookups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> m_Components = new List<Component>();
        [NonSerialized] internal Transform m_Transform;
        [NonSerialized] internal bool m_ActiveSelf = true;
        [NonSerialized] internal bool m_IsAsset;
        [NonSerialized] internal bool m_DontDestroy;

        public int layer;
        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws when a tag that is not defined
        /// in the project is assigned.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name) : this(name, new Type[0]) { }

        public GameObject(string name, params Type[] components)
        {
            bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
            Init(name, rect ? new RectTransform() : new Transform(), Resources.BuildingAssets);
            if (!m_IsAsset) Lifecycle.RegisterTree(this);
            foreach (var t in components)
            {
                if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
            }
        }

        internal GameObject(string name, Transform t, bool asset) { Init(name, t, asset); }

        void Init(string name, Transform t, bool asset)
        {
            m_Name = name ?? "";
            m_IsAsset = asset;
            t.m_GameObject = this;
            m_Transform = t;
            m_Components.Add(t);
        }

        public Transform transform => m_Transform;
        public GameObject gameObject => this;
        public bool activeSelf => m_ActiveSelf;

        public bool activeInHierarchy
        {
            get
            {
                for (var t = m_Transform; t != null; t = t.m_Parent)
                {
                    if (!t.m_GameObject.m_ActiveSelf) return false;
                }
                return true;
            }
        }

        internal bool IsLive => !m_Destroyed && !m_IsAsset && activeInHierarchy;

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed) return;
            bool before = IsLive;
            m_ActiveSelf = value;
            bool after = IsLive;
            if (before != after) Lifecycle.PropagateActive(this, after);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return m_Transform;
            if (type == typeof(RectTransform)) return EnsureRectTransform();
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (rc.m_Type0 != null && GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (!m_IsAsset)
            {
                Lifecycle.Register(c);
                if (IsLive) c.EngineSetActive(true);
            }
            return c;
        }

        RectTransform EnsureRectTransform()
        {
            if (m_Transform is RectTransform r) return r;
            var old = m_Transform;
            var rt = new RectTransform { m_GameObject = this, m_LocalPosition = old.m_LocalPosition, m_LocalRotation = old.m_LocalRotation, m_LocalScale = old.m_LocalScale, m_Parent = old.m_Parent };
            rt.m_Children.AddRange(old.m_Children);
            foreach (var ch in rt.m_Children) ch.m_Parent = rt;
            if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
            m_Components[0] = rt;
            m_Transform = rt;
            old.m_Destroyed = true;
            return rt;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (var c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            var l = new List<T>();
            foreach (var c in m_Components)
            {
                if (!c.m_Destroyed && c is T t) l.Add(t);
            }
            return l.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            var l = new List<T>();
            Collect(m_Transform, false, l, true);
            return l.Count > 0 ? l[0] : default;
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var l = new List<T>();
            Collect(m_Transform, includeInactive, l, false);
            return l.ToArray();
        }

        static bool Collect<T>(Transform t, bool includeInactive, List<T> found, bool firstOnly)
        {
            var go = t.m_GameObject;
            if (!includeInactive && !go.activeInHierarchy) return false;
            foreach (var c in go.m_Components)
            {
                if (!c.m_Destroyed && c is T x)
                {
                    found.Add(x);
                    if (firstOnly) return true;
                }
            }
            foreach (var ch in t.m_Children)
            {
                if (!ch.m_Destroyed && Collect(ch, includeInactive, found, firstOnly)) return true;
            }
            return false;
        }

        public T GetComponentInParent<T>()
        {
            for (var t = m_Transform; t != null; t = t.m_Parent)
            {
                var c = t.m_GameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        // By name among active scene objects; a name with '/' is a path from a root object.
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.Contains("/"))
            {
                var path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (var go in EngineLoop.s_Objects)
                {
                    if (go.m_Destroyed || go.m_Transform.m_Parent != null || go.m_Name != rootName || !go.activeInHierarchy) continue;
                    var t = slash < 0 ? go.m_Transform : go.m_Transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (var go in EngineLoop.s_Objects)
            {
                if (!go.m_Destroyed && go.m_Name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

    }

    public partial class Component : Object
    {
        [NonSerialized] internal GameObject m_GameObject;

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject?.m_Transform;

        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
        public T[] GetComponentsInChildren<T>() => m_GameObject.GetComponentsInChildren<T>(false);
        public T GetComponentInParent<T>() => m_GameObject.GetComponentInParent<T>();

        // Called by the engine when the component's object becomes live (active in a scene) or stops being live.
        internal virtual void EngineSetActive(bool active) { }
    }

    public partial class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (m_GameObject != null && m_GameObject.IsLive) OnEnabledChanged(value);
            }
        }

        public bool isActiveAndEnabled => m_Enabled && m_GameObject != null && m_GameObject.IsLive;

        internal virtual void OnEnabledChanged(bool value) { }
    }
}
