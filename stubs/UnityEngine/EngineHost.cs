// Stand-in for the Unity player loop: scenes (from the start program's scene table), the frame
// (Start, Update, coroutines, tweens, LateUpdate, destroys), object lifecycle messages
// (Awake, OnEnable, OnDisable, OnDestroy) found by reflection, blank placeholders, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>
        /// Every frame advances the clocks by exactly this much, whereas Unity measures real
        /// elapsed time; after 60 frames at timeScale 1, Time.time is 1.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        /// <summary>The scene table: scene name -> object paths and the script on each.</summary>
        public static Dictionary<string, List<(string path, Type script)>> Scenes =
            new Dictionary<string, List<(string path, Type script)>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Raised once a frame after Update, before coroutines resume (tweens: DOTween updates
        /// in the Update phase, so a coroutine that waits out a tween reads its end value).</summary>
        public static event Action Tick;

        /// <summary>Raised by Reset, so stand-ins drop their own state (tweens, ads).</summary>
        public static event Action Resetting;

        /// <summary>Every exception that a script threw in a message, coroutine or callback.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        internal class SceneData
        {
            public int handle;
            public string name;
            public bool loaded, unloading;
            public LoadSceneMode mode;
            public readonly List<GameObject> roots = new List<GameObject>();
            public Scene scene { get { return new Scene(handle); } }
        }

        static int sNextHandle;
        internal static readonly List<SceneData> sScenes = new List<SceneData>();
        static readonly Dictionary<int, SceneData> sByHandle = new Dictionary<int, SceneData>();
        internal static Scene DontDestroyScene;
        static Scene sActive;
        static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> sCoroutines = new List<Coroutine>();
        static readonly List<(Object obj, float time)> sDestroys = new List<(Object, float)>();
        static bool sBuilding;

        static EngineHost() { Reset(); }

        /// <summary>Drops every scene and object and starts the clock again (tests).</summary>
        public static void Reset()
        {
            foreach (SceneData s in sScenes.ToList()) DestroyScene(s);
            if (DontDestroyScene.IsValid()) DestroyScene(Data(DontDestroyScene));
            sScenes.Clear(); sByHandle.Clear(); sBehaviours.Clear(); sCoroutines.Clear(); sDestroys.Clear();
            Errors.Clear();
            Resetting?.Invoke();
            Time.Reset();
            DontDestroyScene = NewScene("DontDestroyOnLoad").scene;
            sActive = default(Scene);
            Resources.Clear();
            SceneManager.ClearEvents();
        }

        // ---------------------------------------------------------------- frames

        public static void RunFrames(int n) { for (int i = 0; i < n; i++) RunFrame(); }
        public static void RunSeconds(float s) { RunFrames(Math.Max(1, (int)Math.Ceiling(s / FrameTime - 1e-4))); }

        /// <summary>
        /// Unlike Unity, a frame here has no FixedUpdate, physics or rendering step.
        /// </summary>
        public static void RunFrame()
        {
            Time.Advance();
            foreach (MonoBehaviour b in sBehaviours.ToArray())
            {
                if (!b.mStarted && Object.Alive(b) && b.isActiveAndEnabled)
                {
                    b.mStarted = true;
                    object r = CallMessage(b, "Start", null);
                    if (r is IEnumerator e) StartCoroutine(b, e);
                }
            }
            foreach (MonoBehaviour b in sBehaviours.ToArray())
            {
                if (b.mStarted && Object.Alive(b) && b.isActiveAndEnabled) CallMessage(b, "Update", null);
            }
            Guard(() => Tick?.Invoke());
            foreach (Coroutine c in sCoroutines.ToArray())
            {
                if (!c.done) c.Step();
            }
            sCoroutines.RemoveAll(c => c.done);
            foreach (MonoBehaviour b in sBehaviours.ToArray())
            {
                if (b.mStarted && Object.Alive(b) && b.isActiveAndEnabled) CallMessage(b, "LateUpdate", null);
            }
            EndOfFrame();
        }

        /// <summary>Deferred destroys, scene unloads and loads, saved prefs: the end of a frame.</summary>
        public static void EndOfFrame()
        {
            foreach (var d in sDestroys.ToArray())
            {
                if (d.time <= Time.time) { sDestroys.Remove(d); DestroyNow(d.obj); }
            }
            foreach (SceneData s in sScenes.ToArray())
            {
                if (s.unloading) UnloadNow(s);
            }
            foreach (SceneData s in sScenes.ToArray())
            {
                if (!s.loaded && !s.unloading) LoadNow(s);
            }
            // Unity writes PlayerPrefs only on Save or on quit; here any change since the last
            // write reaches the file at the end of every frame.
            PlayerPrefs.Flush();
        }

        internal static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) { Report(e); }
        }

        public static void Report(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Errors.Add(e);
            Debug.LogException(e);
        }

        // ---------------------------------------------------------------- messages

        static readonly Dictionary<(Type, string, int), MethodInfo> sMethods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo FindMethod(Type t, string name, int argCount)
        {
            var key = (t, name, argCount);
            if (sMethods.TryGetValue(key, out MethodInfo m)) return m;
            for (Type k = t; k != null && m == null; k = k.BaseType)
            {
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argCount && !x.IsGenericMethod);
            }
            sMethods[key] = m;
            return m;
        }

        /// <summary>Calls a message (with an argument, or with none if it takes none); returns its result.</summary>
        public static object CallMessage(Component c, string name, object arg)
        {
            MethodInfo m = FindMethod(c.GetType(), name, arg == null ? 0 : 1) ?? (arg != null ? FindMethod(c.GetType(), name, 0) : null);
            if (m == null) return null;
            try
            {
                return m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (Exception e) { Report(e); return null; }
        }

        /// <summary>A message to every live script, as the engine sends OnApplicationPause.</summary>
        public static void SendToAll(string name, object arg)
        {
            foreach (MonoBehaviour b in sBehaviours.ToArray())
            {
                if (Object.Alive(b) && b.isActiveAndEnabled) CallMessage(b, name, arg);
            }
        }

        // ---------------------------------------------------------------- lifecycle

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour mb) sBehaviours.Add(mb);
            if (!sBuilding && c is Behaviour b && c.gameObject.activeInHierarchy) Activate(b);
        }

        static void Activate(Behaviour b)
        {
            if (!b.mAwoken)
            {
                b.mAwoken = true;
                CallMessage(b, "Awake", null);
            }
            if (b.mEnabled && !b.mOnEnabled && Object.Alive(b) && b.gameObject.activeInHierarchy)
            {
                b.mOnEnabled = true;
                CallMessage(b, "OnEnable", null);
            }
        }

        static void Deactivate(Behaviour b)
        {
            if (!b.mOnEnabled) return;
            b.mOnEnabled = false;
            CallMessage(b, "OnDisable", null);
        }

        internal static HashSet<Behaviour> ActiveBehaviours(GameObject go)
        {
            var set = new HashSet<Behaviour>();
            if (go.activeInHierarchy) foreach (Behaviour b in go.GetComponentsInChildren<Behaviour>(false)) set.Add(b);
            return set;
        }

        internal static void AfterActivation(GameObject go, HashSet<Behaviour> before)
        {
            if (sBuilding) return;
            HashSet<Behaviour> after = ActiveBehaviours(go);
            foreach (Behaviour b in before)
            {
                if (!after.Contains(b))
                {
                    Deactivate(b);
                    if (b is MonoBehaviour mb) StopAllCoroutines(mb);
                }
            }
            foreach (Behaviour b in after) if (!before.Contains(b)) Activate(b);
        }

        internal static void DestroyLater(Object obj, float t)
        {
            sDestroys.Add((obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj)) return;
            if (obj is GameObject go)
            {
                foreach (Behaviour b in go.GetComponentsInChildren<Behaviour>(true)) if (go.activeInHierarchy) Deactivate(b);
                foreach (Component c in go.GetComponentsInChildren<Component>(true))
                {
                    if (c is Behaviour b && b.mAwoken) CallMessage(c, "OnDestroy", null);
                    Forget(c);
                }
                Transform t = go.transform;
                if (t.mParent != null) t.mParent.mChildren.Remove(t);
                else RemoveRoot(go);
                MarkDestroyed(t);
            }
            else if (obj is Transform tr)
            {
                DestroyNow(tr.gameObject);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b)
                {
                    if (c.gameObject.activeInHierarchy) Deactivate(b);
                    if (b.mAwoken) CallMessage(c, "OnDestroy", null);
                }
                Forget(c);
                c.gameObject.mComponents.Remove(c);
                c.mDestroyed = true;
            }
            else obj.mDestroyed = true;
        }

        static void Forget(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                sBehaviours.Remove(mb);
                StopAllCoroutines(mb);
            }
        }

        static void MarkDestroyed(Transform t)
        {
            t.gameObject.mDestroyed = true;
            foreach (Component c in t.gameObject.mComponents) c.mDestroyed = true;
            foreach (Transform k in t.mChildren) MarkDestroyed(k);
        }

        // ---------------------------------------------------------------- coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            if (owner != null && !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                c.done = true;
                return c;
            }
            sCoroutines.Add(c);
            c.Step();
            return c;
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in sCoroutines)
            {
                if (c.owner != owner) continue;
                if (routine != null && c.root == routine) c.done = true;
            }
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in sCoroutines) if (c.owner == (object)owner) c.done = true;
        }

        // ---------------------------------------------------------------- scenes

        static SceneData NewScene(string name)
        {
            var s = new SceneData { handle = ++sNextHandle, name = name, loaded = true };
            sByHandle[s.handle] = s;
            return s;
        }

        internal static SceneData Data(Scene s) { sByHandle.TryGetValue(s.handle, out SceneData d); return d; }

        internal static Scene ActiveScene
        {
            get { return sActive; }
            set { sActive = value; }
        }

        internal static Scene ActiveSceneForNew()
        {
            if (Data(sActive) != null && !Data(sActive).unloading) return sActive;
            SceneData top = sScenes.LastOrDefault(s => !s.unloading);
            return top != null ? top.scene : DontDestroyScene;
        }

        internal static void AddRoot(GameObject go, Scene scene)
        {
            SceneData d = Data(scene);
            if (d != null && !d.roots.Contains(go)) d.roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go)
        {
            Data(go.mScene)?.roots.Remove(go);
        }

        internal static void SetSceneRecursive(GameObject go, Scene scene)
        {
            go.mScene = scene;
            foreach (Transform c in go.transform.mChildren) SetSceneRecursive(c.gameObject, scene);
        }

        internal static void MoveToScene(GameObject root, Scene scene)
        {
            if (root.transform.mParent != null) return;
            RemoveRoot(root);
            var before = ActiveBehaviours(root);
            SetSceneRecursive(root, scene);
            AddRoot(root, scene);
            AfterActivation(root, before);
        }

        internal static IEnumerable<GameObject> AllSceneObjects()
        {
            var list = new List<GameObject>();
            foreach (SceneData s in TopFirst()) foreach (GameObject r in s.roots.ToArray()) Walk(r.transform, list);
            return list;
        }

        static IEnumerable<SceneData> TopFirst()
        {
            for (int i = sScenes.Count - 1; i >= 0; i--) yield return sScenes[i];
            yield return Data(DontDestroyScene);
        }

        static void Walk(Transform t, List<GameObject> list)
        {
            list.Add(t.gameObject);
            foreach (Transform c in t.mChildren) Walk(c, list);
        }

        internal static Scene QueueLoad(string name, LoadSceneMode mode)
        {
            // The scene takes the table's own name for it, as the engine names a scene by its asset.
            SceneData s = NewScene(Scenes.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase)) ?? name);
            s.loaded = false;
            s.mode = mode;
            sScenes.Add(s);
            return s.scene;
        }

        internal static void QueueUnload(Scene scene)
        {
            SceneData d = Data(scene);
            if (d != null && sScenes.Contains(d)) d.unloading = true;
        }

        static void LoadNow(SceneData s)
        {
            if (s.mode == LoadSceneMode.Single)
            {
                foreach (SceneData old in sScenes.ToArray()) if (old != s) UnloadNow(old);
            }
            s.loaded = true;
            if (s.mode == LoadSceneMode.Single || Data(sActive)?.loaded != true) sActive = s.scene;
            if (!Scenes.TryGetValue(s.name, out var contents))
            {
                // For a scene not in the build, Unity logs an error and loads nothing. This stub
                // still keeps the scene with no objects, makes it active (after unloading the
                // others for a Single load) and raises sceneLoaded.
                Debug.LogError("Scene '" + s.name + "' couldn't be loaded: it is not in the scene table.");
                contents = new List<(string, Type)>();
            }
            var added = new List<Component>();
            sBuilding = true;
            try
            {
                foreach (var (path, script) in contents)
                {
                    GameObject go = FindOrMakePath(path, s);
                    if (script != null) added.Add(go.GetComponent(script) ?? go.AddComponent(script));
                }
            }
            finally { sBuilding = false; }
            foreach (Component c in added)
            {
                if (c is Behaviour b && Object.Alive(b) && c.gameObject.activeInHierarchy) Activate(b);
            }
            SceneManager.RaiseLoaded(s.scene, s.mode);
        }

        static void UnloadNow(SceneData s)
        {
            if (!sScenes.Contains(s)) return;
            DestroyScene(s);
            sScenes.Remove(s);
            if (sActive == s.scene)
            {
                SceneData top = sScenes.LastOrDefault(x => x.loaded);
                sActive = top != null ? top.scene : default(Scene);
            }
            SceneManager.RaiseUnloaded(s.scene);
        }

        static void DestroyScene(SceneData s)
        {
            foreach (GameObject r in s.roots.ToArray()) DestroyNow(r);
            s.roots.Clear();
        }

        // ---------------------------------------------------------------- Find and placeholders

        /// <summary>GameObject.Find; with make false (the start program's lookups) a path that no
        /// object has gives null.</summary>
        public static GameObject Find(string name, bool make = true)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (!name.Contains("/"))
            {
                return AllSceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
            }
            string[] parts = name.Split('/').Where(p => p.Length > 0).ToArray();
            bool fromRoot = name.StartsWith("/");
            // The deepest existing part of the path, top scene first.
            Transform best = null; int bestDepth = 0;
            foreach (SceneData s in TopFirst())
            {
                foreach (GameObject r in s.roots.ToArray())
                {
                    foreach (Transform start in fromRoot ? new[] { r.transform } : Descendants(r.transform))
                    {
                        // The first part must be an active object; below it the path reaches inactive ones too.
                        if (start.name != parts[0] || !start.gameObject.activeInHierarchy) continue;
                        Transform t = start; int depth = 1;
                        while (depth < parts.Length)
                        {
                            Transform next = null;
                            foreach (Transform c in t.mChildren) if (c.name == parts[depth]) { next = c; break; }
                            if (next == null) break;
                            t = next; depth++;
                        }
                        if (depth == parts.Length) return t.gameObject;
                        if (depth > bestDepth) { best = t; bestDepth = depth; }
                    }
                }
            }
            // A path that no object has is made, as a placeholder.
            if (!make) return null;
            // Unity's GameObject.Find returns null when nothing matches. By default, this stub
            // instead builds the missing rest of the path as placeholders under the deepest match:
            // for "A/B/C" with only A/B present, it adds C under B and returns C.
            Transform at = best;
            int i = bestDepth;
            if (at == null)
            {
                at = MakePlaceholder(parts[0], ActiveSceneForTop()).transform;
                i = 1;
            }
            for (; i < parts.Length; i++) at = MakePlaceholderChild(at, parts[i]);
            return at.gameObject;
        }

        static IEnumerable<Transform> Descendants(Transform t)
        {
            var list = new List<GameObject>();
            Walk(t, list);
            return list.Select(g => g.transform);
        }

        static Scene ActiveSceneForTop()
        {
            SceneData top = sScenes.LastOrDefault(s => !s.unloading);
            return top != null ? top.scene : ActiveSceneForNew();
        }

        static GameObject FindOrMakePath(string path, SceneData s)
        {
            string[] parts = path.Split('/').Where(p => p.Length > 0).ToArray();
            GameObject root = s.roots.FirstOrDefault(r => r.name == parts[0]) ?? MakePlaceholder(parts[0], s.scene);
            Transform t = root.transform;
            for (int i = 1; i < parts.Length; i++)
            {
                Transform next = null;
                foreach (Transform c in t.mChildren) if (c.name == parts[i]) { next = c; break; }
                t = next ?? MakePlaceholderChild(t, parts[i]);
            }
            return t.gameObject;
        }

        internal static GameObject MakePlaceholder(string name, Scene scene)
        {
            var go = new GameObject(name, scene) { mPlaceholder = true };
            // The canvas rule: canvas units are screen pixels, world units are pixels / 100.
            if (name.EndsWith("Canvas")) go.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            return go;
        }

        internal static Transform MakePlaceholderChild(Transform parent, string name)
        {
            var go = new GameObject(name, default(Scene)) { mPlaceholder = true, mPrefab = parent.gameObject.mPrefab };
            go.transform.mParent = parent;
            parent.mChildren.Add(go.transform);
            SetSceneRecursive(go, parent.gameObject.mScene);
            return go.transform;
        }

        /// <summary>Gives each null public or [SerializeField] field of a project script a blank placeholder.</summary>
        internal static void FillFields(Component c)
        {
            // Unity leaves an unassigned reference null and keeps a serialized empty list empty.
            // Here, each such field gets a blank object, and an empty list gets one blank element:
            // an empty List<GameObject> field named items gets a child placeholder named "items0".
            for (Type t = c.GetType(); t != null && t.Assembly != typeof(EngineHost).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.Attributes.HasFlag(FieldAttributes.NotSerialized) || f.IsDefined(typeof(HideInInspector), false)) continue;
                    object v = f.GetValue(c);
                    Type e = f.FieldType.IsArray ? f.FieldType.GetElementType()
                        : f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) ? f.FieldType.GetGenericArguments()[0] : null;
                    if (e != null && typeof(Object).IsAssignableFrom(e))
                    {
                        // A scene's list holds the scene's objects: an empty one gets one blank; an array is never null.
                        if (v is IList l && l.Count == 0 && !l.IsFixedSize) l.Add(Blank(e, f.Name + "0", c.transform));
                        else if (v == null && f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(e, 0));
                    }
                    if (!typeof(Object).IsAssignableFrom(f.FieldType) || v != null) continue;
                    f.SetValue(c, Blank(f.FieldType, f.Name, c.transform));
                }
            }
        }

        static Object Blank(Type type, string name, Transform owner)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                Transform t = MakePlaceholderChild(owner, name);
                if (type == typeof(GameObject)) return t.gameObject;
                if (typeof(Transform).IsAssignableFrom(type)) return t;
                return type.IsAbstract ? null : t.gameObject.GetComponent(type);
            }
            if (type.IsAbstract || type == typeof(Object)) return null;
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        // ---------------------------------------------------------------- Instantiate

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, null);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject go = CloneTree(srcGo, map);
            go.name = srcGo.name + "(Clone)";
            foreach (var pair in map.ToArray())
            {
                if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, pair.Value, map);
            }
            go.transform.localPosition = srcGo.transform.localPosition;
            go.transform.localRotation = srcGo.transform.localRotation;
            go.transform.localScale = srcGo.transform.localScale;
            if (parent != null)
            {
                go.transform.SetParent(parent, worldPositionStays);
            }
            else
            {
                if (srcGo.transform.mParent != null) { go.transform.localPosition = srcGo.transform.position; go.transform.localRotation = srcGo.transform.rotation; }
                go.mScene = default(Scene);
                MoveToScene(go, ActiveSceneForNew());
            }
            return original is GameObject ? go : map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, default(Scene))
            {
                mPlaceholder = src.mPlaceholder, mPrefab = src.mPrefab, mActiveSelf = src.mActiveSelf, layer = src.layer, tag = src.tag
            };
            map[src] = go;
            map[src.transform] = go.transform;
            var st = (RectTransform)src.transform; var dt = (RectTransform)go.transform;
            dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
            dt.sizeDelta = st.sizeDelta;
            foreach (Component c in src.mComponents)
            {
                if (c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.mGameObject = go;
                if (c is Behaviour b) ((Behaviour)nc).mEnabled = b.mEnabled;
                go.mComponents.Add(nc);
                map[c] = nc;
                if (nc is MonoBehaviour mb) sBehaviours.Add(mb);
            }
            foreach (Transform child in src.transform.mChildren)
            {
                GameObject k = CloneTree(child.gameObject, map);
                k.transform.mParent = go.transform;
                go.transform.mChildren.Add(k.transform);
            }
            return go;
        }

        /// <summary>Copies the serialized state: public and [SerializeField] fields, and the stand-ins' own fields.</summary>
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Object) && t != null; t = t.BaseType)
            {
                bool stub = t.Assembly == typeof(EngineHost).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.Attributes.HasFlag(FieldAttributes.NotSerialized)) continue;
                    if (!stub && !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    if (t == typeof(Behaviour) && f.Name != "mEnabled") continue;
                    object v = f.GetValue(from);
                    if (v is Object o && map != null && map.TryGetValue(o, out Object m)) v = m;
                    else if (v is Array a) v = a.Clone();
                    else if (v is IList list && v.GetType().IsGenericType && !stub)
                    {
                        var copy = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in list) copy.Add(e is Object eo && map != null && map.TryGetValue(eo, out Object em) ? em : e);
                        v = copy;
                    }
                    f.SetValue(to, v);
                }
            }
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }
    public class AsyncOperation : YieldInstruction
    {
        internal Func<bool> mDone = () => true;
        public bool isDone { get { return mDone(); } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        readonly Stack<IEnumerator> mStack = new Stack<IEnumerator>();
        internal bool done;
        Func<bool> mWait;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            root = routine;
            mStack.Push(routine);
        }

        internal void Step()
        {
            if (done) return;
            if (owner != null && (!Object.Alive(owner) || !owner.gameObject.activeInHierarchy)) { done = true; return; }
            if (mWait != null)
            {
                bool wait;
                try { wait = mWait(); }
                catch (Exception e) { EngineHost.Report(e); done = true; return; }
                if (wait) return;
                mWait = null;
            }
            while (!done)
            {
                IEnumerator top = mStack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { EngineHost.Report(e); done = true; return; }
                if (done) return;
                if (!more)
                {
                    mStack.Pop();
                    if (mStack.Count == 0) { done = true; return; }
                    continue;
                }
                object y = top.Current;
                int frame = Time.frameCount;
                switch (y)
                {
                    case null:
                    // WaitForEndOfFrame resumes in the next frame after Update here, while Unity
                    // resumes it at the end of the same frame. WaitForFixedUpdate also just waits
                    // for the next frame, as there is no fixed step.
                    case WaitForEndOfFrame _:
                    case WaitForFixedUpdate _:
                        mWait = () => Time.frameCount <= frame;
                        return;
                    case WaitForSeconds w:
                        float until = Time.time + w.seconds;
                        // This always waits at least one frame and allows 1e-5 s of rounding; with
                        // 1/60 s frames and timeScale 1, WaitForSeconds(0.5f) yielded in frame 10
                        // resumes in frame 40.
                        mWait = () => Time.time < until - 1e-5f || Time.frameCount <= frame;
                        return;
                    case Coroutine c:
                        mWait = () => !c.done;
                        return;
                    case CustomYieldInstruction cy:
                        mWait = () => cy.keepWaiting || Time.frameCount <= frame;
                        return;
                    case AsyncOperation op:
                        mWait = () => !op.isDone || Time.frameCount <= frame;
                        return;
                    case IEnumerator nested:
                        mStack.Push(nested);
                        continue;
                    default:
                        mWait = () => Time.frameCount <= frame;
                        return;
                }
            }
        }
    }
}
