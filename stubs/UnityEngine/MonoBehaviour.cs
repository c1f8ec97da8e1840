// Stand-in for Unity's MonoBehaviour, coroutines and yield instructions (engine not available here): message methods called by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public partial class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool m_Awoken;
        [NonSerialized] internal bool m_EnableCalled;
        [NonSerialized] internal bool m_Started;
        [NonSerialized] internal bool m_StartQueued;
        [NonSerialized] internal Messages m_Messages;

        internal Messages Msgs => m_Messages ??= Messages.For(GetType());

        internal override void EngineSetActive(bool active)
        {
            if (active)
            {
                if (!m_Awoken)
                {
                    m_Awoken = true;
                    Lifecycle.Call(this, Msgs.Awake);
                }
                if (enabled && !m_EnableCalled && !m_Destroyed && m_GameObject.IsLive) DoEnable();
            }
            else
            {
                EngineLoop.StopCoroutinesOf(this);
                if (m_EnableCalled) DoDisable();
            }
        }

        internal override void OnEnabledChanged(bool value)
        {
            if (value && !m_EnableCalled && m_Awoken) DoEnable();
            else if (!value && m_EnableCalled) DoDisable();
        }

        void DoEnable()
        {
            m_EnableCalled = true;
            Lifecycle.Call(this, Msgs.OnEnable);
            if (!m_Started && !m_StartQueued)
            {
                m_StartQueued = true;
                EngineLoop.s_StartQueue.Add(this);
            }
        }

        void DoDisable()
        {
            m_EnableCalled = false;
            Lifecycle.Call(this, Msgs.OnDisable);
        }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new ArgumentNullException(nameof(routine));
            if (m_GameObject == null || !m_GameObject.IsLive || m_Destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            EngineLoop.s_Coroutines.Add(co);
            EngineLoop.Step(co);
            return co;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var co in EngineLoop.s_Coroutines)
            {
                if (co.m_Owner == this && co.m_Routine == routine) co.m_Done = true;
            }
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.m_Owner == this) routine.m_Done = true;
        }

        public void StopAllCoroutines() => EngineLoop.StopCoroutinesOf(this);
    }

    public sealed partial class WaitForSeconds
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed partial class WaitForEndOfFrame { }

    // Returned by LoadSceneAsync; the code does not wait on it.
    public partial class AsyncOperation { }

    public sealed partial class Coroutine
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal bool m_Done;
        internal int m_WaitKind;      // 0 next frame, 1 game time, 3 end of frame
        internal int m_ResumeFrame;
        internal double m_ResumeAt;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { m_Owner = owner; m_Routine = routine; }
    }

    // Per-type message methods, found by name (private or public) like the engine does.
    internal sealed class Messages
    {
        static readonly Dictionary<Type, Messages> s_Cache = new Dictionary<Type, Messages>();

        internal MethodInfo Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy;
        internal MethodInfo OnTriggerEnter, OnTriggerStay, OnTriggerExit;

        internal static Messages For(Type t)
        {
            lock (s_Cache)
            {
                if (s_Cache.TryGetValue(t, out var m)) return m;
                m = new Messages
                {
                    Awake = Find(t, "Awake", 0), OnEnable = Find(t, "OnEnable", 0), Start = Find(t, "Start", 0),
                    Update = Find(t, "Update", 0), LateUpdate = Find(t, "LateUpdate", 0), FixedUpdate = Find(t, "FixedUpdate", 0),
                    OnDisable = Find(t, "OnDisable", 0), OnDestroy = Find(t, "OnDestroy", 0),
                    OnTriggerEnter = Find(t, "OnTriggerEnter", 1), OnTriggerStay = Find(t, "OnTriggerStay", 1), OnTriggerExit = Find(t, "OnTriggerExit", 1),
                };
                return s_Cache[t] = m;
            }
        }

        // Most-derived method of that name and argument count.
        internal static MethodInfo Find(Type t, string name, int argCount)
        {
            for (var k = t; k != null && k != typeof(MonoBehaviour) && k != typeof(ScriptableObject) && k != typeof(Object); k = k.BaseType)
            {
                foreach (var m in k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == argCount) return m;
                }
            }
            return null;
        }
    }

    // Life-cycle plumbing shared by GameObject, Instantiate, Destroy and the frame loop.
    internal static class Lifecycle
    {
        static readonly object[] s_NoArgs = new object[0];

        internal static void Call(MonoBehaviour mb, MethodInfo m, object arg = null)
        {
            if (m == null || mb.m_Destroyed) return;
            Invoke(mb, m, arg);
        }

        internal static void Invoke(object target, MethodInfo m, object arg)
        {
            try
            {
                var args = m.GetParameters().Length == 0 ? s_NoArgs : new[] { arg };
                // Any message method that returns an IEnumerator is started as a coroutine here,
                // Update and Awake included, while Unity runs only certain messages, such as
                // Start, as coroutines.
                if (m.Invoke(target, args) is IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException ex)
            {
                EngineLoop.Report(ex.InnerException ?? ex);
            }
            catch (Exception ex)
            {
                EngineLoop.Report(ex);
            }
        }

        internal static void Send(object target, string name)
        {
            var m = Messages.Find(target.GetType(), name, 0);
            if (m != null) Invoke(target, m, null);
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour mb) EngineLoop.s_Behaviours.Add(mb);
            if (c is Collider col) EngineLoop.s_Colliders.Add(col);
            if (c is Camera cam) EngineLoop.s_Cameras.Add(cam);
        }

        internal static void RegisterTree(GameObject go)
        {
            EngineLoop.s_Objects.Add(go);
            foreach (var c in go.m_Components) Register(c);
            foreach (var ch in go.m_Transform.m_Children) RegisterTree(ch.m_GameObject);
        }

        // Sends activation (Awake/OnEnable) or deactivation (OnDisable, coroutines stopped) through the
        // part of the hierarchy whose live state follows go's.
        internal static void PropagateActive(GameObject go, bool active)
        {
            if (go.m_Destroyed || go.m_IsAsset) return;
            foreach (var c in go.m_Components.ToArray())
            {
                if (c.m_Destroyed) continue;
                if (active && !go.IsLive) return;
                c.EngineSetActive(active);
            }
            foreach (var ch in go.m_Transform.m_Children.ToArray())
            {
                if (ch.m_GameObject.m_ActiveSelf) PropagateActive(ch.m_GameObject, active);
            }
        }

        static void Subtree(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (var ch in go.m_Transform.m_Children) Subtree(ch.m_GameObject, into);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.m_Destroyed) return;
            if (obj is GameObject go) { DestroyObjects(new List<GameObject> { go }); return; }
            if (obj is Transform t)
            {
                if (t.m_GameObject.m_Transform == t) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
                t.m_Destroyed = true;
                return;
            }
            if (obj is Component c)
            {
                if (c.m_GameObject != null && c.m_GameObject.IsLive) c.EngineSetActive(false);
                if (c is MonoBehaviour mb)
                {
                    EngineLoop.StopCoroutinesOf(mb);
                    if (mb.m_Awoken) Call(mb, mb.Msgs.OnDestroy);
                }
                c.m_GameObject?.m_Components.Remove(c);
                c.m_Destroyed = true;
                return;
            }
            if (obj is ScriptableObject) Send(obj, "OnDestroy");
            obj.m_Destroyed = true;
        }

        // OnDisable for the live ones, then OnDestroy for the awoken ones, then detach and mark destroyed.
        internal static void DestroyObjects(List<GameObject> roots)
        {
            roots = roots.FindAll(r => !r.m_Destroyed);
            foreach (var r in roots)
            {
                if (r.IsLive) PropagateActive(r, false);
            }
            var all = new List<GameObject>();
            foreach (var r in roots) Subtree(r, all);
            var seen = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);
            all = all.FindAll(g => seen.Add(g));
            foreach (var go in all)
            {
                foreach (var c in go.m_Components.ToArray())
                {
                    if (c is MonoBehaviour mb)
                    {
                        EngineLoop.StopCoroutinesOf(mb);
                        if (mb.m_Awoken && !mb.m_Destroyed) Call(mb, mb.Msgs.OnDestroy);
                    }
                }
            }
            foreach (var r in roots)
            {
                var p = r.m_Transform.m_Parent;
                if (p != null) p.m_Children.Remove(r.m_Transform);
                r.m_Transform.m_Parent = null;
            }
            foreach (var go in all)
            {
                go.m_Destroyed = true;
                foreach (var c in go.m_Components)
                {
                    c.m_Destroyed = true;
                }
            }
        }
    }
}
