// Stand-in for Unity's colliders, Rigidbody and Physics queries (engine not available here): sphere/box overlap and trigger enter/stay/exit.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Collider : Component
    {
        [SerializeField] bool m_IsTrigger;

        public bool isTrigger { get => m_IsTrigger; set => m_IsTrigger = value; }
        public Rigidbody attachedRigidbody => m_GameObject?.GetComponentInParent<Rigidbody>();

        internal bool IsLive => !m_Destroyed && m_GameObject != null && m_GameObject.IsLive;

        internal virtual Shape GetShape() => Shape.Sphere(transform.position, 0f);
    }

    public partial class SphereCollider : Collider
    {
        public float radius = 0.5f;

        /// <summary>
        /// Unlike Unity's SphereCollider, this one has no center offset, so the sphere always sits
        /// at the transform's world position.
        /// </summary>
        internal override Shape GetShape()
        {
            var s = transform.lossyScale;
            return Shape.Sphere(transform.position, radius * Mathf.Max(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
        }
    }

    public partial class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Shape GetShape()
        {
            var s = transform.lossyScale;
            var r = transform.rotation;
            var h = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
            return Shape.Box(transform.TransformPoint(center), r * Vector3.right, r * Vector3.up, r * Vector3.forward, h);
        }
    }

    public partial class Rigidbody : Component
    {
        /// <summary>
        /// This only groups colliders here: nothing moves the body, unlike Unity's Rigidbody, which
        /// is simulated under gravity and forces.
        /// </summary>
        public bool isKinematic;
    }

    public partial class Physics
    {
        public const int AllLayers = -1;

        public static Collider[] OverlapSphere(Vector3 position, float radius) => OverlapSphere(position, radius, AllLayers);

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            var probe = Shape.Sphere(position, radius);
            var hits = new List<Collider>();
            foreach (var c in EngineLoop.s_Colliders)
            {
                if (!c.IsLive || (layerMask & (1 << c.m_GameObject.layer)) == 0) continue;
                if (Shape.Overlap(probe, c.GetShape())) hits.Add(c);
            }
            return hits.ToArray();
        }

        // ---- trigger tracking (one step per frame) ----
        static Dictionary<(int, int), (Collider, Collider)> s_Pairs = new Dictionary<(int, int), (Collider, Collider)>();

        internal static void Reset() => s_Pairs.Clear();

        /// <summary>
        /// This runs once per frame here, while Unity finds trigger contacts in its fixed-timestep
        /// physics step, so the number of stay messages per second can differ.
        /// </summary>
        internal static void Step()
        {
            var live = EngineLoop.s_Colliders.FindAll(c => c.IsLive);
            var shapes = new Shape[live.Count];
            var bodies = new Rigidbody[live.Count];
            for (int i = 0; i < live.Count; i++)
            {
                shapes[i] = live[i].GetShape();
                bodies[i] = live[i].attachedRigidbody;
            }
            var now = new Dictionary<(int, int), (Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    // No Rigidbody is needed here: two plain colliders, one of them a trigger,
                    // still report. Unity sends trigger messages only when at least one of the
                    // pair has a Rigidbody.
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (a.m_GameObject == b.m_GameObject || (bodies[i] != null && (object)bodies[i] == bodies[j])) continue;
                    if (Shape.Overlap(shapes[i], shapes[j])) now[Key(a, b)] = (a, b);
                }
            }
            var old = s_Pairs;
            s_Pairs = now;
            foreach (var p in old)
            {
                if (!now.ContainsKey(p.Key)) Deliver(p.Value.Item1, p.Value.Item2, "exit");
            }
            foreach (var p in now)
            {
                Deliver(p.Value.Item1, p.Value.Item2, old.ContainsKey(p.Key) ? "stay" : "enter");
            }
        }

        static (int, int) Key(Collider a, Collider b) => a.GetInstanceID() < b.GetInstanceID() ? (a.GetInstanceID(), b.GetInstanceID()) : (b.GetInstanceID(), a.GetInstanceID());

        static void Deliver(Collider a, Collider b, string kind)
        {
            Send(a, b, kind);
            Send(b, a, kind);
        }

        // To scripts on the collider's object and, if different, on its Rigidbody's object.
        static void Send(Collider self, Collider other, string kind)
        {
            var go = self.m_GameObject;
            SendTo(go, other, kind);
            var rb = self.attachedRigidbody;
            if (rb != null && rb.m_GameObject != go) SendTo(rb.m_GameObject, other, kind);
        }

        static void SendTo(GameObject go, Collider other, string kind)
        {
            if (go == null || !go.IsLive) return;
            foreach (var c in go.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.m_Destroyed) continue;
                var m = kind == "enter" ? mb.Msgs.OnTriggerEnter : kind == "stay" ? mb.Msgs.OnTriggerStay : mb.Msgs.OnTriggerExit;
                if (m != null) Lifecycle.Call(mb, m, other);
                if (!go.IsLive) return;
            }
        }
    }

    // World-space collider shape: sphere or oriented box.
    internal struct Shape
    {
        internal bool box;
        internal Vector3 c, ax, ay, az, h;
        internal float r, bound;

        internal static Shape Sphere(Vector3 c, float r) => new Shape { c = c, r = r, bound = r };
        internal static Shape Box(Vector3 c, Vector3 ax, Vector3 ay, Vector3 az, Vector3 h) => new Shape { box = true, c = c, ax = ax, ay = ay, az = az, h = h, bound = h.magnitude };

        internal Vector3 Closest(Vector3 p)
        {
            var d = p - c;
            if (box)
            {
                return c + ax * Mathf.Clamp(Vector3.Dot(d, ax), -h.x, h.x) + ay * Mathf.Clamp(Vector3.Dot(d, ay), -h.y, h.y) + az * Mathf.Clamp(Vector3.Dot(d, az), -h.z, h.z);
            }
            float m = d.magnitude;
            return m <= r ? p : c + d / m * r;
        }

        internal static bool Overlap(Shape a, Shape b)
        {
            if ((a.c - b.c).magnitude > a.bound + b.bound + 1e-4f) return false;
            if (a.box && b.box) return BoxBox(a, b);
            if (a.box) { var t = a; a = b; b = t; }
            return (b.Closest(a.c) - a.c).magnitude <= a.r + 1e-5f;
        }

        // Separating-axis test for two oriented boxes.
        static bool BoxBox(Shape a, Shape b)
        {
            var A = new[] { a.ax, a.ay, a.az };
            var B = new[] { b.ax, b.ay, b.az };
            var axes = new List<Vector3>(15);
            axes.AddRange(A);
            axes.AddRange(B);
            foreach (var u in A)
            {
                foreach (var v in B)
                {
                    var x = Vector3.Cross(u, v);
                    if (x.sqrMagnitude > 1e-8f) axes.Add(x.normalized);
                }
            }
            var d = b.c - a.c;
            foreach (var n in axes)
            {
                float ra = a.h.x * Math.Abs(Vector3.Dot(a.ax, n)) + a.h.y * Math.Abs(Vector3.Dot(a.ay, n)) + a.h.z * Math.Abs(Vector3.Dot(a.az, n));
                float rb = b.h.x * Math.Abs(Vector3.Dot(b.ax, n)) + b.h.y * Math.Abs(Vector3.Dot(b.ay, n)) + b.h.z * Math.Abs(Vector3.Dot(b.az, n));
                if (Math.Abs(Vector3.Dot(d, n)) > ra + rb + 1e-5f) return false;
            }
            return true;
        }
    }
}
