// Stand-in for Unity's UnityEngine.Object and ScriptableObject (engine not available here): identity, destroyed==null, Instantiate, Destroy, Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public partial class Object
    {
        static int s_NextId = 1000;
        [NonSerialized] readonly int m_InstanceID;
        [NonSerialized] internal string m_Name = "";
        [NonSerialized] internal bool m_Destroyed;
        [NonSerialized] internal bool m_PendingDestroy;

        public Object() { m_InstanceID = -(++s_NextId); }

        public string name
        {
            get => this is Component c ? (c.m_GameObject != null ? c.m_GameObject.m_Name : m_Name) : m_Name;
            set { if (this is Component c && c.m_GameObject != null) c.m_GameObject.m_Name = value; else m_Name = value; }
        }

        public int GetInstanceID() => m_InstanceID;

        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static bool operator ==(Object x, Object y)
        {
            bool xn = x is null || x.m_Destroyed, yn = y is null || y.m_Destroyed;
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public override bool Equals(object o) => ReferenceEquals(this, o) || (o == null && m_Destroyed);
        public override int GetHashCode() => m_InstanceID;

        // ---- Instantiate ----
        public static Object Instantiate(Object original) => Cloner.Clone(original, null, false, default, default);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Clone(original, null, true, position, rotation);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Cloner.Clone(original, parent, true, position, rotation);
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Instantiate((Object)original, position, rotation, parent);

        // ---- Destroy ----
        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            if (t > 0f)
            {
                EngineLoop.s_DelayedDestroys.Add((Time.timeAsDouble + t, obj));
                return;
            }
            EngineLoop.QueueDestroy(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj == null) return;
            Lifecycle.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            // A child object marks its whole root hierarchy here, whereas Unity only supports root
            // GameObjects or components on them and warns otherwise.
            go.transform.root.gameObject.m_DontDestroy = true;
        }

        // ---- Find ----
        public static Object FindObjectOfType(Type type)
        {
            var all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (var go in EngineLoop.s_Objects)
            {
                if (go.m_Destroyed || !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (var c in go.m_Components)
                {
                    if (!c.m_Destroyed && type.IsInstanceOfType(c)) found.Add(c);
                }
            }
            var arr = (Object[])Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) arr[i] = found[i];
            return arr;
        }

        public static T[] FindObjectsOfType<T>() where T : Object => (T[])FindObjectsOfType(typeof(T));

        // Asset-level copy (non-GameObject originals); overridden where state isn't in serialized fields.
        internal virtual Object CloneAsset()
        {
            var copy = (Object)Activator.CreateInstance(GetType(), true);
            Cloner.CopyFields(this, copy, null);
            return copy;
        }
    }

    public partial class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.m_Name = "";
            Lifecycle.Send(so, "Awake");
            Lifecycle.Send(so, "OnEnable");
            return so;
        }
    }

    // Instantiate: clones a hierarchy with its components and serialized field values, remapping
    // references to objects inside the cloned hierarchy.
    internal static class Cloner
    {
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        internal static Object Clone(Object original, Transform parent, bool hasPose, Vector3 pos, Quaternion rot)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                var copy = original.CloneAsset();
                copy.m_Name = original.m_Name + "(Clone)";
                return copy;
            }
            bool asset = Resources.BuildingAssets;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var root = CloneGo(srcGo, null, asset, map);
            foreach (var kv in map)
            {
                if (kv.Key is Component && !(kv.Key is Transform && kv.Key.GetType() == typeof(Transform)))
                {
                    CopyFields(kv.Key, kv.Value, map);
                }
            }
            root.m_Name = srcGo.m_Name + "(Clone)";
            Transform rt = root.m_Transform, st = srcGo.m_Transform;
            if (hasPose)
            {
                rt.m_LocalPosition = pos;
                rt.m_LocalRotation = rot;
            }
            else if (parent == null)
            {
                rt.m_LocalPosition = st.position;
                rt.m_LocalRotation = st.rotation;
            }
            if (parent != null) rt.AttachTo(parent, hasPose);
            if (!asset)
            {
                Lifecycle.RegisterTree(root);
                if (root.activeInHierarchy) Lifecycle.PropagateActive(root, true);
            }
            return map[original];
        }

        static GameObject CloneGo(GameObject s, Transform parentClone, bool asset, Dictionary<Object, Object> map)
        {
            Transform st = s.m_Transform;
            var nt = (Transform)Activator.CreateInstance(st.GetType(), true);
            var g = new GameObject(s.m_Name, nt, asset);
            g.layer = s.layer;
            g.tag = s.tag;
            g.m_ActiveSelf = s.m_ActiveSelf;
            nt.m_LocalPosition = st.m_LocalPosition;
            nt.m_LocalRotation = st.m_LocalRotation;
            nt.m_LocalScale = st.m_LocalScale;
            if (parentClone != null)
            {
                nt.m_Parent = parentClone;
                parentClone.m_Children.Add(nt);
            }
            map[s] = g;
            map[st] = nt;
            foreach (var c in s.m_Components)
            {
                if (c == st || c.m_Destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_GameObject = g;
                g.m_Components.Add(nc);
                map[c] = nc;
            }
            foreach (var ch in st.m_Children)
            {
                if (!ch.m_Destroyed) CloneGo(ch.m_GameObject, nt, asset, map);
            }
            return g;
        }

        static FieldInfo[] SerializedFields(Type type)
        {
            lock (s_Fields)
            {
                if (s_Fields.TryGetValue(type, out var fs)) return fs;
                var list = new List<FieldInfo>();
                for (var t = type; t != null && t != typeof(Object); t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                        if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                        list.Add(f);
                    }
                }
                return s_Fields[type] = list.ToArray();
            }
        }

        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
        {
            foreach (var f in SerializedFields(src.GetType()))
            {
                if (TryCopy(f.GetValue(src), map, depth, out var v)) f.SetValue(dst, v);
            }
        }

        // Unity copies serialized data: engine objects (remapped), values, strings, arrays/lists,
        // UnityEvents and [Serializable] user classes. Anything else keeps the clone's own value.
        static bool TryCopy(object v, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = v;
            // A null field stays null in the clone here, whereas Unity's serializer keeps no null
            // for fields of a [Serializable] class type and gives the clone a new instance.
            if (v == null) return true;
            var t = v.GetType();
            if (v is Object o)
            {
                if (map != null && map.TryGetValue(o, out var r)) result = r;
                return true;
            }
            if (t.IsValueType || v is string) return true;
            if (v is Events.UnityEventBase ev) { result = ev.CloneEvent(); return true; }
            if (depth > 8 || v is Delegate) return false;
            if (v is Array arr)
            {
                var na = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++)
                {
                    if (TryCopy(arr.GetValue(i), map, depth + 1, out var e)) na.SetValue(e, i);
                }
                result = na;
                return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var item in (IList)v)
                {
                    nl.Add(TryCopy(item, map, depth + 1, out var e) ? e : null);
                }
                result = nl;
                return true;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System"))
            {
                object n;
                try { n = Activator.CreateInstance(t, true); }
                catch (MissingMethodException) { n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
                CopyFields(v, n, map, depth + 1);
                result = n;
                return true;
            }
            return false;
        }
    }
}
