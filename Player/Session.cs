// The start program's session: plays the host's part. It fills the scene table, loads scene Main,
// then carries out one command at a time (load, push, pop, press, tap, drag, leave, return, wait,
// show, prefs, ok, cancel), running frames as the engine would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace Player
{
    public class Session
    {
        readonly TextWriter mOut;

        public Session(TextWriter output)
        {
            mOut = output;
        }

        /// <summary>A clean engine, the scene table, the local self-ad server, and scene Main.</summary>
        public void Start(string firstScene = "Main")
        {
            EngineHost.Reset();
            SceneTable.Fill();
            SelfAdServer.Start();
            SceneManager.LoadScene(firstScene);
            EngineHost.RunFrames(2);
        }

        /// <summary>Carries out one command line; false for quit.</summary>
        public bool Run(string line)
        {
            // Words split at spaces; "quoted words" keep theirs (a path like "/Canvas/BG/Scroll View").
            string[] w = System.Text.RegularExpressions.Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
            if (w.Length == 0 || w[0].StartsWith("#")) return true;
            int errors = EngineHost.Errors.Count;
            switch (w[0])
            {
                case "load": SceneManager.LoadScene(w[1]); EngineHost.RunFrames(2); break;
                case "push": SceneManager.LoadScene(w[1], LoadSceneMode.Additive); EngineHost.RunFrames(2); break;
                case "pop": SceneManager.UnloadSceneAsync(SceneManager.GetSceneAt(SceneManager.sceneCount - 1)); EngineHost.RunFrames(1); break;
                case "press": Press(w[1], w.Skip(2).ToArray()); EngineHost.RunFrames(1); break;
                case "tap": Tap(Object(w[1])); EngineHost.RunFrames(1); break;
                case "drag": Drag(Object(w[1]), Point(w.Skip(2).ToArray()), w.Length == 3); EngineHost.RunFrames(1); break;
                case "leave": EngineHost.SendToAll("OnApplicationPause", true); EngineHost.RunFrames(1); break;
                case "return": EngineHost.SendToAll("OnApplicationPause", false); EngineHost.RunFrames(1); break;
                case "wait": EngineHost.RunSeconds(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
                case "show": Show(Object(w[1]).transform, ""); break;
                case "scenes": mOut.WriteLine(string.Join(" ", Enumerable.Range(0, SceneManager.sceneCount).Select(i => SceneManager.GetSceneAt(i).name))); break;
                case "prefs": foreach (var kv in PlayerPrefs.All) mOut.WriteLine(kv.Key + " = " + kv.Value); break;
                case "ok": PaperPlaneTools.Alert.AnswerOpen(true); EngineHost.RunFrames(1); break;
                case "cancel": PaperPlaneTools.Alert.AnswerOpen(false); EngineHost.RunFrames(1); break;
                case "quit": return false;
                default: mOut.WriteLine("unknown command: " + w[0]); break;
            }
            if (EngineHost.Errors.Count > errors) mOut.WriteLine("[" + (EngineHost.Errors.Count - errors) + " error(s) in scripts]");
            return true;
        }

        static GameObject Object(string path)
        {
            GameObject go = EngineHost.Find(path, false);
            if (go == null) throw new ArgumentException("no active object " + path);
            return go;
        }

        /// <summary>A button press: the public handler on the live component of that type. A last
        /// argument "@PATH" names the button pressed (currentSelectedGameObject), else it is the
        /// component's own object.</summary>
        static void Press(string typeAndMethod, string[] args)
        {
            string at = args.Length > 0 && args[args.Length - 1].StartsWith("@") ? args[args.Length - 1].Substring(1) : null;
            if (at != null) args = args.Take(args.Length - 1).ToArray();
            int dot = typeAndMethod.LastIndexOf('.');
            string typeName = typeAndMethod.Substring(0, dot), method = typeAndMethod.Substring(dot + 1);
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null)
                ?? throw new ArgumentException("no type " + typeName);
            Component c = (Component)UnityEngine.Object.FindObjectOfType(type) ?? throw new ArgumentException("no live " + typeName);
            MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public).First(x => x.Name == method && x.GetParameters().Length == args.Length);
            object[] values = m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            EventSystem.current.SetSelectedGameObject(at != null ? Object(at) : c.gameObject);
            try { m.Invoke(c, values); }
            catch (TargetInvocationException e) { EngineHost.Report(e); }
        }

        static Vector2 ScreenPoint(GameObject go)
        {
            return Camera.main.WorldToScreenPoint(go.transform.position);
        }

        /// <summary>"X Y" in screen pixels, or the path of the object to drop on.</summary>
        static Vector2 Point(string[] args)
        {
            if (args.Length == 1) return ScreenPoint(Object(args[0]));
            return new Vector2(float.Parse(args[0], CultureInfo.InvariantCulture), float.Parse(args[1], CultureInfo.InvariantCulture));
        }

        static void Send<T>(GameObject go, PointerEventData e, Action<T, PointerEventData> call) where T : class
        {
            // Like the event system: the nearest object up the tree that handles the event.
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                T[] handlers = t.GetComponents<T>();
                if (handlers.Length == 0) continue;
                foreach (T h in handlers)
                {
                    try { call(h, e); }
                    catch (Exception ex) { EngineHost.Report(ex); }
                }
                return;
            }
        }

        static PointerEventData Down(GameObject go, Vector2 at)
        {
            var e = new PointerEventData(EventSystem.current) { position = at, pressPosition = at, pointerPress = go };
            Input.mousePosition = at;
            EventSystem.current.SetSelectedGameObject(go);
            Send<IPointerDownHandler>(go, e, (h, d) => h.OnPointerDown(d));
            return e;
        }

        static void Tap(GameObject go)
        {
            PointerEventData e = Down(go, ScreenPoint(go));
            EngineHost.RunFrames(1);
            Send<IPointerUpHandler>(go, e, (h, d) => h.OnPointerUp(d));
            Send<IPointerClickHandler>(go, e, (h, d) => h.OnPointerClick(d));
        }

        /// <summary>Drags go's finger to the screen point "to". Aiming at an object (aim), the player
        /// steers what they hold, not the finger: once the held object follows the finger at an
        /// offset (Item and HelpItem lift a piece 200 px above it), the finger stops that much short,
        /// so the object ends on the target's screen point.</summary>
        static void Drag(GameObject go, Vector2 to, bool aim)
        {
            Vector2 from = ScreenPoint(go);
            PointerEventData e = Down(go, from);
            EngineHost.RunFrames(1);
            e.dragging = true;
            Send<IBeginDragHandler>(go, e, (h, d) => h.OnBeginDrag(d));
            const int steps = 10;
            for (int i = 1; i <= steps; i++)
            {
                Vector2 lead = aim && ScreenPoint(go) != from ? ScreenPoint(go) - e.position : Vector2.zero;
                Vector2 p = Vector2.Lerp(e.position, to - lead, 1f / (steps - i + 1));
                e.delta = p - e.position;
                e.position = p;
                Input.mousePosition = p;
                Send<IDragHandler>(go, e, (h, d) => h.OnDrag(d));
                EngineHost.RunFrames(1);
            }
            Send<IEndDragHandler>(go, e, (h, d) => h.OnEndDrag(d));
            Send<IPointerUpHandler>(go, e, (h, d) => h.OnPointerUp(d));
        }

        void Show(Transform t, string indent)
        {
            var parts = new List<string> { indent + t.name + (t.gameObject.activeSelf ? "" : " (inactive)") };
            var text = t.gameObject.GetComponents<UnityEngine.UI.Text>().FirstOrDefault();
            if (text != null && text.text.Length > 0) parts.Add("\"" + text.text + "\"");
            mOut.WriteLine(string.Join(" ", parts));
            foreach (Transform c in t) Show(c, indent + "  ");
        }
    }
}
