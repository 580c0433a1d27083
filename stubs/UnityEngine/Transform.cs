// Stand-in for Unity's Transform and RectTransform: a parent/child tree with local position,
// rotation and scale, world values worked out through the parents. Every object gets a
// RectTransform; anchoredPosition is the local x/y (anchors at the parent's centre).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Transform mParent;
        internal readonly List<Transform> mChildren = new List<Transform>();
        Vector3 mLocalPosition;
        Quaternion mLocalRotation = Quaternion.identity;
        Vector3 mLocalScale = Vector3.one;

        public Transform parent
        {
            get { return mParent; }
            set { SetParent(value, true); }
        }
        public Transform root { get { Transform t = this; while (t.mParent != null) t = t.mParent; return t; } }
        public int childCount { get { return mChildren.Count; } }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
            var before = EngineHost.ActiveBehaviours(gameObject);
            if (mParent != null) mParent.mChildren.Remove(this);
            else EngineHost.RemoveRoot(gameObject);
            mParent = p;
            if (p != null)
            {
                p.mChildren.Add(this);
                EngineHost.SetSceneRecursive(gameObject, p.gameObject.mScene);
            }
            else if (gameObject.mScene.IsValid())
            {
                EngineHost.AddRoot(gameObject, gameObject.mScene);
            }
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                Vector3 ps = p != null ? p.lossyScale : Vector3.one;
                mLocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            EngineHost.AfterActivation(gameObject, before);
        }
        static float Div(float a, float b) { return b == 0 ? a : a / b; }

        public Transform GetChild(int index)
        {
            // A placeholder grows the child asked of it.
            while (index >= mChildren.Count && gameObject.mPlaceholder)
            {
                EngineHost.MakePlaceholderChild(this, "Child" + mChildren.Count);
            }
            // An index past the children of an object that is not a placeholder throws the list's
            // ArgumentOutOfRangeException in this stub, unlike Unity, which throws a
            // UnityException reporting that the child is out of bounds.
            return mChildren[index];
        }
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = null;
                foreach (Transform c in t.mChildren) if (c.name == part) { next = c; break; }
                if (next == null)
                {
                    if (!t.gameObject.mPlaceholder) return null;
                    next = EngineHost.MakePlaceholderChild(t, part);
                }
                t = next;
            }
            return t;
        }
        public IEnumerator GetEnumerator() { return mChildren.ToArray().GetEnumerator(); }

        public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
        public Quaternion localRotation { get { return mLocalRotation; } set { mLocalRotation = value; } }
        public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; } }
        public Vector3 localEulerAngles { get { return mLocalRotation.eulerAngles; } set { mLocalRotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale
        {
            get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.lossyScale, mLocalScale); }
        }
        public Quaternion rotation
        {
            get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
            set { mLocalRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 position
        {
            get { return mParent == null ? mLocalPosition : mParent.TransformPoint(mLocalPosition); }
            set { mLocalPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
        }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale;
            Vector3 v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }

        public void Translate(Vector3 t, Space relativeTo) { position += relativeTo == Space.Self ? rotation * t : t; }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
