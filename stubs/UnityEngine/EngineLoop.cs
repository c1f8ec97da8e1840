// Stand-in for Unity's player loop, Time, Input and KeyCode (engine not available here): a fixed 30 fps frame loop driven by the host, with one physics step (FixedUpdate, then triggers) a frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class EngineLoop
    {
        public const int FramesPerSecond = 30;

        // Tween/timer stand-ins hook here; runs after coroutines, before LateUpdate.
        public static event Action Ticked;

        public static bool InFrame => s_InFrame;

        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider> s_Colliders = new List<Collider>();
        internal static readonly List<Camera> s_Cameras = new List<Camera>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
        internal static readonly List<Object> s_PendingDestroys = new List<Object>();
        internal static readonly List<(double at, Object obj)> s_DelayedDestroys = new List<(double, Object)>();
        internal static readonly List<int> s_SceneLoads = new List<int>();
        static bool s_InFrame;
        static bool s_PastEndOfFrame;

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        public static void Frame()
        {
            if (s_InFrame) throw new InvalidOperationException("EngineLoop.Frame() called from inside a frame");
            s_InFrame = true;
            s_PastEndOfFrame = false;
            try
            {
                Time.Advance();
                FlushDestroys();
                for (int i = s_DelayedDestroys.Count - 1; i >= 0; i--)
                {
                    if (s_DelayedDestroys[i].at <= Time.timeAsDouble + 1e-6)
                    {
                        QueueDestroy(s_DelayedDestroys[i].obj);
                        s_DelayedDestroys.RemoveAt(i);
                    }
                }
                RunStarts();
                RunMessage(m => m.Update);
                RunCoroutines(false);
                Ticked?.Invoke();
                RunMessage(m => m.LateUpdate);
                // FixedUpdate and the physics step run once per frame, after LateUpdate, while
                // Unity runs them before Update, zero or more times per frame depending on the
                // fixed timestep.
                RunMessage(m => m.FixedUpdate);
                Physics.Step();
                RunCoroutines(true);
                s_PastEndOfFrame = true;
                FlushDestroys();
                LoadScenes();
                Compact();
            }
            finally
            {
                s_InFrame = false;
            }
        }

        // Destroys every scene object at once and resets per-scene engine state; keeps Resources and PlayerPrefs.
        public static void Clear()
        {
            // objects made by OnDestroy handlers are destroyed in the next round
            for (int i = 0; i < 10; i++)
            {
                var roots = s_Objects.FindAll(g => !g.m_Destroyed && g.m_Transform.m_Parent == null);
                if (roots.Count == 0) break;
                Lifecycle.DestroyObjects(roots);
            }
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Colliders.Clear();
            s_Cameras.Clear();
            s_Coroutines.Clear();
            s_StartQueue.Clear();
            s_PendingDestroys.Clear();
            s_DelayedDestroys.Clear();
            s_SceneLoads.Clear();
            Physics.Reset();
            Time.Reset();
            Input.Reset();
            s_InFrame = false;
        }

        // Exceptions thrown by scripts called from the engine are logged, not rethrown, like Unity.
        internal static void Report(Exception ex)
        {
            Debug.LogException(ex);
        }

        internal static void QueueDestroy(Object obj)
        {
            if (obj.m_PendingDestroy || obj.m_Destroyed) return;
            obj.m_PendingDestroy = true;
            if (obj is GameObject go) MarkPending(go.m_Transform);
            s_PendingDestroys.Add(obj);
        }

        static void MarkPending(Transform t)
        {
            t.m_GameObject.m_PendingDestroy = true;
            foreach (var ch in t.m_Children) MarkPending(ch);
        }

        static void FlushDestroys()
        {
            for (int guard = 0; guard < 100 && s_PendingDestroys.Count > 0; guard++)
            {
                var batch = s_PendingDestroys.ToArray();
                s_PendingDestroys.Clear();
                foreach (var o in batch) Lifecycle.DestroyNow(o);
            }
        }

        internal static bool PendingDestroy(Component c)
        {
            if (c.m_PendingDestroy) return true;
            return c.m_GameObject != null && c.m_GameObject.m_PendingDestroy;
        }

        static void RunStarts()
        {
            for (int guard = 0; guard < 100 && s_StartQueue.Count > 0; guard++)
            {
                var batch = s_StartQueue.ToArray();
                s_StartQueue.Clear();
                foreach (var b in batch)
                {
                    b.m_StartQueued = false;
                    if (b.m_Destroyed || b.m_Started || !b.m_EnableCalled || PendingDestroy(b)) continue;
                    b.m_Started = true;
                    Lifecycle.Call(b, b.Msgs.Start);
                }
            }
        }

        static void RunMessage(Func<Messages, System.Reflection.MethodInfo> pick)
        {
            foreach (var b in s_Behaviours.ToArray())
            {
                if (b.m_Destroyed || !b.m_Started || !b.m_EnableCalled || PendingDestroy(b)) continue;
                var m = pick(b.Msgs);
                if (m != null) Lifecycle.Call(b, m);
            }
        }

        internal static void StopCoroutinesOf(MonoBehaviour mb)
        {
            foreach (var co in s_Coroutines)
            {
                if (co.m_Owner == mb) co.m_Done = true;
            }
        }

        static bool Ready(Coroutine co, bool endOfFrame)
        {
            if (co.m_Owner.m_Destroyed) { co.m_Done = true; return false; }
            switch (co.m_WaitKind)
            {
                case 0: return !endOfFrame && Time.frameCount >= co.m_ResumeFrame;
                case 1: return !endOfFrame && Time.frameCount >= co.m_ResumeFrame && Time.timeAsDouble + 1e-6 >= co.m_ResumeAt;
                case 3: return endOfFrame && Time.frameCount >= co.m_ResumeFrame;
                default: return false;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in s_Coroutines.ToArray())
            {
                if (!co.m_Done && Ready(co, endOfFrame)) Step(co);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        // Runs a coroutine up to its next yield and records what it waits for.
        internal static void Step(Coroutine co)
        {
            bool more;
            try
            {
                more = !co.m_Done && co.m_Routine.MoveNext();
            }
            catch (Exception ex)
            {
                Report(ex);
                more = false;
            }
            if (!more || co.m_Done)
            {
                co.m_Done = true;
                return;
            }
            co.m_ResumeFrame = Time.frameCount + 1;
            switch (co.m_Routine.Current)
            {
                case WaitForSeconds w:
                    co.m_WaitKind = 1; co.m_ResumeAt = Time.timeAsDouble + w.m_Seconds; break;
                case WaitForEndOfFrame _:
                    co.m_WaitKind = 3; co.m_ResumeFrame = s_InFrame && !s_PastEndOfFrame ? Time.frameCount : Time.frameCount + 1; break;
                default:
                    co.m_WaitKind = 0; break;
            }
        }

        internal static void RequestSceneLoad(int index) => s_SceneLoads.Add(index);

        static void LoadScenes()
        {
            if (s_SceneLoads.Count == 0) return;
            var loads = s_SceneLoads.ToArray();
            s_SceneLoads.Clear();
            foreach (var index in loads)
            {
                var roots = s_Objects.FindAll(g => !g.m_Destroyed && g.m_Transform.m_Parent == null && !g.m_DontDestroy);
                Lifecycle.DestroyObjects(roots);
                Compact();
                SceneManagement.SceneManager.SceneLoadRequested?.Invoke(index);
            }
        }

        static void Compact()
        {
            s_Objects.RemoveAll(o => o.m_Destroyed);
            s_Behaviours.RemoveAll(o => o.m_Destroyed);
            s_Colliders.RemoveAll(o => o.m_Destroyed);
            s_Cameras.RemoveAll(o => o.m_Destroyed);
        }
    }

    public partial class Time
    {
        static long s_Frame;
        static double s_Time;

        /// <summary>
        /// Every frame advances time by exactly 1/30 s, while Unity's deltaTime is the real time
        /// since the last frame, scaled by timeScale.
        /// </summary>
        public static float deltaTime => 1f / EngineLoop.FramesPerSecond;
        public static float time => (float)s_Time;
        public static double timeAsDouble => s_Time;
        public static int frameCount => (int)s_Frame;

        internal static void Advance()
        {
            s_Frame++;
            s_Time += deltaTime;
        }

        internal static void Reset()
        {
            s_Frame = 0;
            s_Time = 0;
        }
    }

    // Keyboard state set by the host with Press/Release (stand-in API).
    public partial class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        static readonly Dictionary<KeyCode, int> s_DownFrame = new Dictionary<KeyCode, int>();
        static readonly Dictionary<KeyCode, int> s_UpFrame = new Dictionary<KeyCode, int>();

        static int EdgeFrame => EngineLoop.InFrame ? Time.frameCount : Time.frameCount + 1;

        public static void Press(KeyCode key)
        {
            if (s_Held.Add(key)) s_DownFrame[key] = EdgeFrame;
        }

        public static void Release(KeyCode key)
        {
            if (s_Held.Remove(key)) s_UpFrame[key] = EdgeFrame;
        }

        internal static void Reset()
        {
            s_Held.Clear();
            s_DownFrame.Clear();
            s_UpFrame.Clear();
        }

        public static bool GetKey(KeyCode key) => s_Held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_DownFrame.TryGetValue(key, out var f) && f == Time.frameCount;
        public static bool GetKeyUp(KeyCode key) => s_UpFrame.TryGetValue(key, out var f) && f == Time.frameCount;
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Quote = 39, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Semicolon = 59, Equals = 61, LeftBracket = 91, Backslash = 92, RightBracket = 93, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod = 266, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
        Numlock = 300, CapsLock, ScrollLock, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
    }
}
