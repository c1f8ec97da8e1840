// Stand-in for Unity's Transform and RectTransform (engine not available here): hierarchy, local/world pose, directions.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Transform : Component, IEnumerable
    {
        internal Vector3 m_LocalPosition;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        protected internal Transform() { }

        public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
        public Quaternion localRotation { get => m_LocalRotation; set => m_LocalRotation = value.normalized; }
        public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }

        public Vector3 position
        {
            get => m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition);
            set => m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
            set => m_LocalRotation = (m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value).normalized;
        }

        public Vector3 lossyScale => m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Transform parent { get => m_Parent; set => SetParent(value, true); }

        public Transform root
        {
            get
            {
                var t = this;
                while (t.m_Parent != null) t = t.m_Parent;
                return t;
            }
        }

        public int childCount => m_Children.Count;

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= m_Children.Count) throw new UnityException("Transform child out of bounds");
            return m_Children[index];
        }

        public int GetSiblingIndex() => m_Parent == null ? EngineLoop.s_Objects.FindAll(g => g.m_Transform.m_Parent == null && !g.m_Destroyed).FindIndex(g => g.m_Transform == this) : m_Parent.m_Children.IndexOf(this);

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_Parent) return;
            for (var t = p; t != null; t = t.m_Parent)
            {
                if (t == this) { Debug.LogError("Cannot make a transform a child of itself"); return; }
            }
            var go = m_GameObject;
            bool wasLive = go.IsLive;
            Vector3 lp = m_LocalPosition, ls = m_LocalScale, wp = position, ws = lossyScale;
            Quaternion lr = m_LocalRotation, wr = rotation;
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            m_Parent = null;
            if (worldPositionStays) { m_LocalPosition = wp; m_LocalRotation = wr; m_LocalScale = ws; }
            if (p != null) AttachTo(p, worldPositionStays);
            if (!worldPositionStays) { m_LocalPosition = lp; m_LocalRotation = lr; m_LocalScale = ls; }
            bool isLive = go.IsLive;
            if (wasLive != isLive) Lifecycle.PropagateActive(go, isLive);
        }

        // Appends this (a root) under p; keeps the world pose if asked, else keeps the local values.
        internal void AttachTo(Transform p, bool keepWorld)
        {
            Vector3 wp = m_LocalPosition, ws = m_LocalScale;
            Quaternion wr = m_LocalRotation;
            m_Parent = p;
            p.m_Children.Add(this);
            if (keepWorld)
            {
                position = wp;
                rotation = wr;
                var ps = p.lossyScale;
                m_LocalScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
        }

        static float Div(float a, float b) => Math.Abs(b) < 1e-9f ? a : a / b;

        public Vector3 TransformPoint(Vector3 p)
        {
            var l = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, p);
            return m_Parent == null ? l : m_Parent.TransformPoint(l);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var l = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
            var v = Quaternion.Inverse(m_LocalRotation) * (l - m_LocalPosition);
            return new Vector3(Div(v.x, m_LocalScale.x), Div(v.y, m_LocalScale.y), Div(v.z, m_LocalScale.z));
        }

        // Both turn about local axes.
        public void Rotate(Vector3 eulers) => localRotation = m_LocalRotation * Quaternion.Euler(eulers);
        public void Rotate(Vector3 axis, float angle) => localRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis);

        // Child by name, or a path "a/b" below this transform.
        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform hit = null;
                if (part == "..") hit = t.m_Parent;
                else foreach (var ch in t.m_Children) if (!ch.m_Destroyed && ch.m_GameObject.m_Name == part) { hit = ch; break; }
                if (hit == null) return null;
                t = hit;
            }
            return t;
        }

        public IEnumerator GetEnumerator() => m_Children.ToArray().GetEnumerator();
    }

    public partial class RectTransform : Transform
    {
        // Anchors are treated as centred: the anchored position is the local position.
        public Vector2 anchoredPosition
        {
            get => new Vector2(m_LocalPosition.x, m_LocalPosition.y);
            set => m_LocalPosition = new Vector3(value.x, value.y, m_LocalPosition.z);
        }

        /// <summary>
        /// Like anchoredPosition, this ignores anchors and pivot; in Unity it is the pivot's offset
        /// from the anchor reference point.
        /// </summary>
        public Vector3 anchoredPosition3D { get => m_LocalPosition; set => m_LocalPosition = value; }
    }

    public partial class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
