// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): Unity's null rules, Instantiate as a deep copy, deferred Destroy, components found
// by type, messages found by reflection. Blank placeholders (scene and prefab objects, which are not
// written) hand out any component asked of them and grow the children asked of them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver }

    public class Object
    {
        static int sNextId;
        internal bool mDestroyed;
        readonly int mId = ++sNextId;
        string mName = "";

        public virtual string name { get { return mName; } set { mName = value; } }
        public override string ToString() { return name; }
        public override int GetHashCode() { return mId; }
        public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && !Alive(this)); }

        internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.mDestroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b)
        {
            bool aa = Alive(a), bb = Alive(b);
            if (!aa || !bb) return aa == bb;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (!Alive(obj)) return;
            EngineHost.DestroyLater(obj, t);
        }
        public static void DestroyImmediate(Object obj) { EngineHost.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) EngineHost.MoveToScene(go.transform.root.gameObject, EngineHost.DontDestroyScene);
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static Object Instantiate(Object original) { return EngineHost.Clone(original, null, true); }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var list = new List<Object>();
            foreach (GameObject go in EngineHost.AllSceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type == typeof(GameObject)) { list.Add(go); continue; }
                foreach (Component c in go.mComponents) if (type.IsInstanceOfType(c)) list.Add(c);
            }
            return list.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();
        internal bool mActiveSelf = true;
        internal Scene mScene;          // default(Scene): an asset (prefab), not in any scene
        internal bool mPlaceholder;     // a blank stand-in for a scene or prefab object
        internal bool mPrefab;          // part of a blank prefab or of a clone of one: its project scripts are the ones given it
        Transform mTransform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, EngineHost.ActiveSceneForNew()) { }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, Scene scene)
        {
            this.name = name;
            mScene = scene;
            // Every object gets a RectTransform here, even one made outside any canvas, unlike
            // Unity, where a plain GameObject gets a Transform.
            mTransform = new RectTransform();
            mTransform.mGameObject = this;
            mComponents.Add(mTransform);
            if (scene.IsValid()) EngineHost.AddRoot(this, scene);
        }

        public Transform transform { get { return mTransform; } }
        public GameObject gameObject { get { return this; } }
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public Scene scene { get { return mScene; } }
        public bool activeSelf { get { return mActiveSelf; } }
        public bool activeInHierarchy
        {
            get
            {
                if (mDestroyed || !mScene.IsValid()) return false;
                for (Transform t = mTransform; t != null; t = t.parent) if (!t.gameObject.mActiveSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (mActiveSelf == value) return;
            var before = EngineHost.ActiveBehaviours(this);
            mActiveSelf = value;
            EngineHost.AfterActivation(this, before);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            // Asking for a Transform, or a RectTransform, gives back the object's own transform in
            // this stub, unlike Unity, which refuses to add a second Transform and returns null.
            if (typeof(Transform).IsAssignableFrom(type)) return mTransform;
            Component c = (Component)Activator.CreateInstance(type, true);
            c.mGameObject = this;
            mComponents.Add(c);
            if (mPlaceholder) EngineHost.FillFields(c);
            EngineHost.Added(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in mComponents) if (type.IsInstanceOfType(c)) return c;
            // A placeholder hands out any component asked of it, adding it on first request; a
            // prefab's project scripts are those the scene table gives it (a piece is no bomb).
            if (mPlaceholder && !mDestroyed && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract
                && !(mPrefab && type.Assembly != typeof(GameObject).Assembly))
            {
                return AddComponent(type);
            }
            return null;
        }
        public T[] GetComponents<T>() { return mComponents.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (T c in GetComponentsInChildren<T>(includeInactive)) return c;
            // When no component is found, this stub falls back to GetComponent, which on a
            // placeholder adds one and which ignores whether the object is active, unlike Unity,
            // which returns null.
            return GetComponent<T>();
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(mTransform, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(Transform t, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !t.gameObject.mActiveSelf) return;
            list.AddRange(t.gameObject.mComponents.OfType<T>());
            foreach (Transform c in t.mChildren.ToArray()) Collect(c, includeInactive, list);
        }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        /// <summary>
        /// The options argument is ignored, so a message that no component receives passes silently
        /// in this stub, unlike Unity, which logs an error under RequireReceiver.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            foreach (Component c in mComponents.ToArray()) EngineHost.CallMessage(c, methodName, value);
        }
        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            SendMessage(methodName, value, options);
            foreach (Transform c in mTransform.mChildren.ToArray()) c.gameObject.BroadcastMessage(methodName, value, options);
        }

        /// <summary>By name, or by "/A/B" path from a root (a path that no object has is made, as a placeholder).</summary>
        public static GameObject Find(string name) { return EngineHost.Find(name); }
    }

    public class Component : Object
    {
        internal GameObject mGameObject;
        public GameObject gameObject { get { return mGameObject; } }
        public Transform transform { get { return mGameObject?.transform; } }
        public override string name { get { return mGameObject?.name; } set { if (mGameObject != null) mGameObject.name = value; } }
        public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }
        public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return mGameObject.GetComponents<T>(); }
        public T[] GetComponentsInChildren<T>() { return mGameObject.GetComponentsInChildren<T>(); }
        public void BroadcastMessage(string methodName) { mGameObject.BroadcastMessage(methodName); }
        public void BroadcastMessage(string methodName, object value) { mGameObject.BroadcastMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This stub has no public enabled property, unlike Unity's Behaviour, so a component can
        /// only be turned off through this internal field.
        /// </summary>
        internal bool mEnabled = true;
        internal bool mAwoken, mStarted, mOnEnabled;
        public bool isActiveAndEnabled { get { return mEnabled && mGameObject != null && mGameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = EngineHost.FindMethod(GetType(), methodName, value == null ? 0 : 1);
            var routine = (IEnumerator)m.Invoke(this, value == null ? null : new[] { value });
            return StartCoroutine(routine);
        }
        public void StopCoroutine(IEnumerator routine) { EngineHost.StopCoroutine(this, routine); }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
