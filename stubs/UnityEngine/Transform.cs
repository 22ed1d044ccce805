// Stand-in for Unity's Transform and RectTransform: hierarchy, names, TRS math; RectTransform as data.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Transform parentT;
        Vector3 lp;
        Quaternion lr = Quaternion.identity;
        Vector3 ls = Vector3.one;

        public Transform parent { get { return parentT; } set { SetParent(value, true); } }
        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentT))
            {
                return;
            }
            if (p != null && p.IsChildOf(this))
            {
                Debug.LogError("Can't make '" + name + "' a child of its own child '" + p.name + "'");
                return;
            }
            bool wasActive = gameObject.activeInHierarchy, wasAsset = gameObject.IsAsset;
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                ls = p == null ? ws : Div(ws, p.lossyScale);
            }
            if (wasActive != gameObject.activeInHierarchy || wasAsset != gameObject.IsAsset)
            {
                EngineHost.Refresh(gameObject.Behaviours(true));
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
        public Transform root { get { return parentT == null ? this : parentT.root; } }

        // Direct children by name, step by step; on a scene object a missing step is made (see DESIGN.md).
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string step in path.Split('/'))
            {
                if (step.Length == 0)
                {
                    continue;
                }
                Transform next = t.children.FirstOrDefault(c => c.name == step);
                if (next == null)
                {
                    if (!t.gameObject.isSceneObject)
                    {
                        return null;
                    }
                    // Unity's Find returns null for a missing child on every object; this stub
                    // returns null only when the object is not a scene object.
                    var go = new GameObject(step, true);
                    go.transform.SetParent(t, false);
                    next = go.transform;
                }
                t = next;
            }
            return t;
        }

        public Vector3 localPosition { get { return lp; } set { lp = value; } }
        public Quaternion localRotation { get { return lr; } set { lr = value; } }
        public Vector3 localScale { get { return ls; } set { ls = value; } }
        public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }
        public Vector3 position { get { return parentT == null ? lp : parentT.TransformPoint(lp); } set { lp = parentT == null ? value : parentT.InverseTransformPoint(value); } }
        public Quaternion rotation { get { return parentT == null ? lr : parentT.rotation * lr; } set { lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; } }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls); } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = lp + lr * Vector3.Scale(ls, p);
            return parentT == null ? v : parentT.TransformPoint(v);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parentT != null)
            {
                p = parentT.InverseTransformPoint(p);
            }
            return Div(Quaternion.Inverse(lr) * (p - lp), ls);
        }

        static Vector3 Div(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
        }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo) { position += relativeTo == Space.Self ? rotation * translation : translation; }
        public void Rotate(Vector3 eulers) { lr = lr * Quaternion.Euler(eulers); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void SetPositionAndRotation(Vector3 p, Quaternion r) { position = p; rotation = r; }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        /// <summary>
        /// A transform with no parent gives 0 here, whereas Unity gives its index among the scene's
        /// root objects.
        /// </summary>
        public int GetSiblingIndex() { return parentT == null ? 0 : parentT.children.IndexOf(this); }

        public void SetSiblingIndex(int index)
        {
            // A transform with no parent keeps its place here, whereas Unity reorders it among the
            // scene's root objects.
            if (parentT != null)
            {
                List<Transform> list = parentT.children;
                list.Remove(this);
                list.Insert(Mathf.Clamp(index, 0, list.Count), this);
            }
        }

        public bool IsChildOf(Transform p)
        {
            for (Transform t = this; t != null; t = t.parentT)
            {
                if (ReferenceEquals(t, p))
                {
                    return true;
                }
            }
            return false;
        }
    }

    // Layout is not computed: anchoredPosition is the local position, rect comes from sizeDelta (and
    // the parent's size for stretched anchors).
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);

        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Mul(sizeDelta, pivot); }
            set
            {
                Vector2 d = value - offsetMin;
                sizeDelta -= d;
                anchoredPosition += Mul(d, Vector2.one - pivot);
            }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + Mul(sizeDelta, Vector2.one - pivot); }
            set
            {
                Vector2 d = value - offsetMax;
                sizeDelta += d;
                anchoredPosition += Mul(d, pivot);
            }
        }

        public Rect rect
        {
            get
            {
                Vector2 size = sizeDelta;
                if (parentT is RectTransform p)
                {
                    Rect pr = p.rect;
                    size += Mul(new Vector2(pr.width, pr.height), anchorMax - anchorMin);
                }
                return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
            }
        }

        static Vector2 Mul(Vector2 a, Vector2 b) { return new Vector2(a.x * b.x, a.y * b.y); }
    }
}
