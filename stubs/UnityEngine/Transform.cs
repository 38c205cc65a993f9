// Stand-in for Unity's UnityEngine.Transform and RectTransform (hierarchy and plain 2D/3D placement; rotation kept as Euler angles).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        internal Transform parentT;
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Transform parent { get { return parentT; } set { SetParent(value, true); } }
        public Transform root { get { var t = this; while (t.parentT != null) t = t.parentT; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public Vector3 lossyScale
        {
            get { var s = localScale; return parentT == null ? s : Vector3.Scale(parentT.lossyScale, s); }
        }
        public Vector3 position
        {
            // World position here ignores the parent's rotation and only scales and offsets by the
            // parent, unlike Unity, which also rotates the local position by the parent's
            // rotation.
            get { return parentT == null ? localPosition : parentT.position + Vector3.Scale(parentT.lossyScale, localPosition); }
            set { localPosition = parentT == null ? value : Div(value - parentT.position, parentT.lossyScale); }
        }
        static Vector3 Div(Vector3 a, Vector3 s)
        {
            return new Vector3(s.x == 0 ? 0 : a.x / s.x, s.y == 0 ? 0 : a.y / s.y, s.z == 0 ? 0 : a.z / s.z);
        }
        public Quaternion rotation
        {
            // World rotation is made by adding Euler angles to the parent's, unlike Unity, which
            // multiplies the quaternions; the two only agree for single-axis turns.
            get { return parentT == null ? localRotation : Quaternion.Euler(parentT.rotation.eulerAngles + localRotation.eulerAngles); }
            set { localRotation = parentT == null ? value : Quaternion.Euler(value.eulerAngles - parentT.rotation.eulerAngles); }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == this || go == null) return;
            bool before = go.activeInHierarchy;
            SetParentQuiet(p, worldPositionStays);
            bool after = go.activeInHierarchy;
            if (before != after) go.Propagate(after);
        }

        internal void SetParentQuiet(Transform p, bool worldPositionStays)
        {
            Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
            Detach();
            if (p != null) { parentT = p; p.children.Add(this); }
            if (worldPositionStays)
            {
                var ps = p == null ? Vector3.one : p.lossyScale;
                localScale = Div(ws, ps);
                position = wp;
                rotation = wr;
            }
        }

        internal void Detach()
        {
            if (parentT != null) parentT.children.Remove(this);
            parentT = null;
        }

        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                Transform hit = null;
                foreach (var c in t.children) if (c.name == part && !c.destroyed) { hit = c; break; }
                if (hit == null) return null;
                t = hit;
            }
            return t;
        }

        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public void SetSiblingIndex(int index)
        {
            if (parentT == null) return;
            var l = parentT.children;
            l.Remove(this);
            l.Insert(System.Math.Max(0, System.Math.Min(index, l.Count)), this);
        }
        public int GetSiblingIndex() { return parentT == null ? 0 : parentT.children.IndexOf(this); }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        public Vector2 anchoredPosition
        {
            // The anchored position is just the local position's x and y, ignoring anchors and
            // pivot, unlike Unity, which measures it from the anchor reference point.
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(sizeDelta, pivot); }
            set
            {
                var d = value - offsetMin;
                sizeDelta -= d;
                anchoredPosition += Vector2.Scale(d, Vector2.one - pivot);
            }
        }
        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot); }
            set
            {
                var d = value - offsetMax;
                sizeDelta += d;
                anchoredPosition += Vector2.Scale(d, pivot);
            }
        }
        /// <summary>
        /// The size is always sizeDelta, unlike Unity, where stretched anchors add a share of the
        /// parent's size.
        /// </summary>
        public Rect rect { get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }
    }
}
