// Stand-in for the engine's player loop (not part of the engine's API): the host that the start
// program drives. It keeps the scene, runs frames on a simulated clock (Awake, Start, triggers,
// Update, invokes, coroutines, OnGUI, destroys, level loads), takes scripted input, and prints one
// line per event with the simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static TextWriter Output = Console.Out;
        /// <summary>
        /// Every frame advances the clock by this fixed step, scaled by Time.timeScale, while
        /// Unity's deltaTime follows the real length of each frame.
        /// </summary>
        public static float FrameTime = 1f / 30f;
        /// <summary>Simulated seconds that a request takes before it is done; 0 finishes it on the frame it is made.</summary>
        public static float RequestSeconds;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<WWW> requests = new List<WWW>();
        internal static int? pendingLevel;
        internal static bool quit;
        private static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        private static readonly Dictionary<string, int> names = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private static readonly List<KeyValuePair<float, Action>> script = new List<KeyValuePair<float, Action>>();
        private static readonly Queue<Touch[]> touchFrames = new Queue<Touch[]>();
        private static readonly List<string> drawn = new List<string>();
        private static readonly Dictionary<string, DateTime> files = new Dictionary<string, DateTime>();
        private static readonly List<string> watched = new List<string>();
        private static string press, lastScreen;
        private static bool pressTaken, show, building, inGUI;
        private static float? slide, scroll;
        private static long frames;

        private static readonly Dictionary<string, string> redirects = new Dictionary<string, string>();

        /// <summary>Points requests for a fixed address that the game names at another, such as this machine's server.</summary>
        public static void Redirect(string prefix, string replacement) { redirects[prefix] = replacement; }

        internal static string Resolve(string url)
        {
            foreach (var r in redirects) if (url.StartsWith(r.Key)) return r.Value + url.Substring(r.Key.Length);
            return url;
        }

        public static void Log(string message)
        {
            if (building) return;
            Output.WriteLine(Time.time.ToString("0.00").PadLeft(8) + " " + message);
        }

        public static void RegisterLevel(int index, string name, Action build)
        {
            builders[index] = build;
            names[name] = index;
        }

        /// <summary>Loads a level now, by number or by registered name.</summary>
        public static void Load(string level)
        {
            LoadNow(int.TryParse(level, out int index) ? index : names[level]);
        }

        /// <summary>Takes a hierarchy out of the scene so that it serves only as a prefab.</summary>
        public static GameObject Prefab(GameObject root)
        {
            foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
            {
                t.gameObject.inScene = false;
                scene.Remove(t.gameObject);
            }
            return root;
        }

        public static void Watch(string folder)
        {
            watched.Add(Path.GetFullPath(folder));
            PollFiles(false);
        }

        // ---- scripted input, each at a simulated time ----

        public static void At(float time, Action action) { script.Add(new KeyValuePair<float, Action>(time, action)); }

        public static void Press(string text) { press = text; pressTaken = false; }

        public static void Slide(float value) { slide = value; }

        /// <summary>Moves the next scroll view drawn down by dy pixels (up when negative), as the wheel would.</summary>
        public static void Scroll(float dy) { scroll = dy; }

        public static void Show() { show = true; }

        public static void Click(Vector2 point)
        {
            Input.mouseDown = true;
            Input.mousePosition = point;
        }

        /// <summary>Clicks the middle of the active collider with the tag that an active camera sees.</summary>
        public static bool Click(string tag)
        {
            Vector2? point = PointOf(tag);
            if (point == null) Log("click: nothing tagged " + tag + " in view");
            else Click(point.Value);
            return point != null;
        }

        public static Vector2? PointOf(string tag)
        {
            Camera[] cams = Live<Camera>().Where(c => c.enabled).ToArray();
            foreach (Collider c in Colliders())
                if (!c.isTrigger && c.CompareTag(tag) && cams.Any(c.SeenBy)) return c.screenArea.center;
            return null;
        }

        public static void Tap(Vector2 point)
        {
            touchFrames.Enqueue(new[] { new Touch { position = point, phase = TouchPhase.Began } });
            touchFrames.Enqueue(new[] { new Touch { position = point, phase = TouchPhase.Ended } });
        }

        /// <summary>One finger from the point, moved dy up the screen over five frames and held still for one before it lifts.</summary>
        public static void Drag(Vector2 point, float dy)
        {
            touchFrames.Enqueue(new[] { new Touch { position = point, phase = TouchPhase.Began } });
            for (int i = 1; i <= 5; i++)
                touchFrames.Enqueue(new[] { new Touch { position = new Vector2(point.x, point.y + dy * i / 5), phase = TouchPhase.Moved } });
            touchFrames.Enqueue(new[] { new Touch { position = new Vector2(point.x, point.y + dy), phase = TouchPhase.Stationary } });
            touchFrames.Enqueue(new[] { new Touch { position = new Vector2(point.x, point.y + dy), phase = TouchPhase.Ended } });
        }

        /// <summary>Two fingers about the screen's middle, moved apart (or together, to 200 pixels) by distance over ten frames.</summary>
        public static void Pinch(float distance)
        {
            float cx = Screen.width / 2f, cy = Screen.height / 2f;
            Func<float, TouchPhase, Touch[]> pair = (d, phase) => new[] {
                new Touch { fingerId = 0, position = new Vector2(cx - d / 2, cy), phase = phase },
                new Touch { fingerId = 1, position = new Vector2(cx + d / 2, cy), phase = phase } };
            float start = 200 + Math.Max(0, -distance);
            touchFrames.Enqueue(pair(start, TouchPhase.Began));
            for (int i = 1; i <= 10; i++) touchFrames.Enqueue(pair(start + distance * i / 10, TouchPhase.Moved));
            touchFrames.Enqueue(pair(start + distance, TouchPhase.Ended));
        }

        // ---- the frame loop ----

        /// <summary>Runs frames until the simulated clock reaches the time or the game quits.</summary>
        public static void Run(float seconds)
        {
            while (!quit && Time.time < seconds - FrameTime / 2) Frame();
            PollFiles(true);
        }

        public static void Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.mouseDown = false;
            drawn.Clear();
            script.Sort((a, b) => a.Key.CompareTo(b.Key));
            while (script.Count > 0 && script[0].Key <= Time.time)
            {
                Action action = script[0].Value;
                script.RemoveAt(0);
                action();
            }
            Input.current = touchFrames.Count > 0 ? touchFrames.Dequeue() : new Touch[0];

            List<MonoBehaviour> scripts = Live<MonoBehaviour>();
            // Awake runs at the start of the next frame for scripts added since then, and after a
            // level builds, while Unity runs it as soon as an active object is created.
            foreach (MonoBehaviour mb in scripts) if (mb.Live) mb.CallAwake();
            foreach (MonoBehaviour mb in scripts)
                if (mb.Live && !mb.started) { mb.started = true; Call(mb, "Start"); }
            Triggers();
            foreach (MonoBehaviour mb in scripts) if (mb.Live && mb.started) Call(mb, "Update");
            foreach (MonoBehaviour mb in scripts) if (mb.Live) Repeats(mb);
            foreach (MonoBehaviour mb in scripts)
                foreach (Routine r in mb.routines.ToArray()) if (mb.Live && r.Ready) r.Step();
            inGUI = true;
            foreach (MonoBehaviour mb in Live<MonoBehaviour>()) if (mb.started) Call(mb, "OnGUI");
            inGUI = false;
            if (press != null && !pressTaken) Log("press: nothing drawn named \"" + press + "\"");
            press = null;
            slide = null;
            scroll = null;
            EndFrame();
        }

        private static void EndFrame()
        {
            foreach (WWW www in requests)
            {
                // Unity downloads in the background, but here every request of the frame is waited
                // on at frame end, up to 15 real seconds each, and the loop waits with it.
                www.task.Wait(TimeSpan.FromSeconds(15));
                Log("request " + www.url + (www.failure == null ? " ok (" + www.data.Length + " bytes)" : " failed: " + www.failure));
            }
            requests.Clear();
            var items = new List<string>(drawn);
            foreach (GUIText t in Live<GUIText>())
                if (t.enabled && t.color.a > 0.01f && t.text.Length > 0) items.Add("text \"" + t.text + "\"");
            string screen = items.Count == 0 ? "(nothing)" : string.Join(" | ", items);
            if (screen != lastScreen || show) Log("screen: " + screen);
            lastScreen = screen;
            show = false;
            foreach (Object obj in destroyQueue.ToArray()) Remove(obj);
            destroyQueue.Clear();
            if (pendingLevel != null)
            {
                int level = pendingLevel.Value;
                pendingLevel = null;
                LoadNow(level);
            }
            if (++frames % 15 == 0 || quit) PollFiles(true);
        }

        private static void LoadNow(int level)
        {
            foreach (GameObject go in scene.ToArray())
            {
                Destroying(go);
                go.destroyed = true;
                go.inScene = false;
                foreach (Component c in go.components) c.destroyed = true;
            }
            scene.Clear();
            destroyQueue.Clear();
            GUI.skin = null;
            Application.loadedLevel = level;
            building = true;
            try { builders[level](); }
            finally { building = false; }
            Log("level " + level + " loaded");
            lastScreen = null;
            foreach (MonoBehaviour mb in Live<MonoBehaviour>()) if (mb.Live) mb.CallAwake();
        }

        private static void Remove(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
                {
                    Destroying(t.gameObject);
                    t.gameObject.destroyed = true;
                    t.gameObject.inScene = false;
                    scene.Remove(t.gameObject);
                    foreach (Component c in t.gameObject.components) c.destroyed = true;
                }
                go.transform.SetParent(null);
                Log("destroyed " + go.name);
            }
            else if (obj is Component c)
            {
                // A component destroyed on its own gets no OnDestroy call here, while Unity calls
                // it on a MonoBehaviour that has woken.
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        /// <summary>Calls OnDestroy on the object's scripts that have woken, as the engine does before it destroys them.</summary>
        private static void Destroying(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Call(mb, "OnDestroy");
        }

        internal static void AddToScene(GameObject go)
        {
            go.inScene = true;
            scene.Add(go);
        }

        internal static List<T> Live<T>() where T : Component
        {
            var found = new List<T>();
            foreach (GameObject go in scene.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components) if (c is T t && !c.destroyed) found.Add(t);
            return found;
        }

        internal static IEnumerable<Collider> Colliders() { return Live<Collider>().Where(c => c.Live); }

        private static void Triggers()
        {
            List<Rigidbody> bodies = Live<Rigidbody>();
            // Overlap means a rigidbody's position inside a trigger's box, checked once a frame
            // rather than in fixed steps, and only scripts on the trigger's own object get
            // OnTriggerStay with the body's collider, while Unity also tells the other object.
            foreach (Collider trigger in Colliders().Where(c => c.isTrigger).ToList())
                foreach (Rigidbody body in bodies)
                {
                    Collider other = body.GetComponent<Collider>();
                    if (other == null || other == trigger || !trigger.Holds(body.transform.position)) continue;
                    foreach (MonoBehaviour mb in trigger.gameObject.GetComponentsInChildren<MonoBehaviour>(false))
                        if (mb.gameObject == trigger.gameObject && mb.Live)
                        {
                            MethodInfo m = FindMethod(mb.GetType(), "OnTriggerStay", 1);
                            if (m != null) Invoke(mb, m, new object[] { other });
                        }
                }
        }

        private static void Repeats(MonoBehaviour mb)
        {
            foreach (Repeat r in mb.repeats.ToArray())
            {
                if (!mb.Live || !mb.repeats.Contains(r) || Time.time < r.next) continue;
                r.next = r.rate > 0 ? r.next + r.rate : float.MaxValue;
                Call(mb, r.method);
            }
        }

        // ---- what OnGUI draws ----

        internal static void Draw(string item) { CheckOnGUI(); drawn.Add(item); }

        /// <summary>The engine's GUI draws only inside OnGUI; elsewhere it throws.</summary>
        private static void CheckOnGUI()
        {
            if (!inGUI) throw new ArgumentException("You can only call GUI functions from inside OnGUI.");
        }

        /// <summary>Runs GUI code as the frame's OnGUI pass runs it.</summary>
        public static T OnGUI<T>(Func<T> draw)
        {
            inGUI = true;
            try { return draw(); }
            finally { inGUI = false; }
        }

        internal static void DrawLabel(string text, string how = "") { CheckOnGUI(); if (!string.IsNullOrEmpty(text)) drawn.Add("label \"" + text + "\"" + how); }

        private static bool Pressed(string text)
        {
            // Buttons answer a press by their text rather than by the mouse position as in Unity,
            // and the first one drawn with that text in the frame takes the press, so later ones
            // with the same text answer false.
            if (press == null || pressTaken || press != (text ?? string.Empty)) return false;
            pressTaken = true;
            Log("pressed \"" + text + "\"");
            return true;
        }

        internal static bool DrawButton(string text)
        {
            Draw("button \"" + text + "\"");
            return Pressed(text);
        }

        internal static bool DrawToggle(bool value, string text)
        {
            Draw("toggle \"" + text + "\" " + (value ? "on" : "off"));
            return Pressed(text) ? !value : value;
        }

        internal static float DrawSlider(string kind, float value, float min, float max)
        {
            // A scripted slide sets the value directly, clamped to the range, while Unity sets it
            // from the mouse position along the track.
            if (slide != null) { value = Math.Max(Math.Min(min, max), Math.Min(Math.Max(min, max), slide.Value)); slide = null; }
            Draw(kind + " " + value);
            return value;
        }

        /// <summary>Kept within 0 and the content's height less the view's height, as the engine keeps it.</summary>
        internal static Vector2 DrawScrollView(Vector2 position, float maxY)
        {
            if (scroll != null) { position.y += scroll.Value; scroll = null; }
            position.y = Math.Max(0, Math.Min(maxY, position.y));
            Draw("scroll view " + position.y);
            return position;
        }

        // ---- calls into the game's scripts ----

        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            string key = type.FullName + "." + name + "/" + parameters;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[key] = found;
        }

        internal static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 0);
            if (m != null) Invoke(mb, m, null);
        }

        /// <summary>An exception in a script is printed and the frame goes on, as in the engine.</summary>
        internal static object Invoke(object target, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException ?? e;
                Log("exception in " + method.DeclaringType.Name + "." + method.Name + ": " + inner.GetType().Name + ": " + inner.Message);
                return null;
            }
        }

        private static void PollFiles(bool report)
        {
            foreach (string folder in watched)
            {
                if (!Directory.Exists(folder)) continue;
                foreach (string file in Directory.GetFiles(folder))
                {
                    DateTime stamp = File.GetLastWriteTimeUtc(file);
                    if (files.TryGetValue(file, out DateTime old) && old == stamp) continue;
                    files[file] = stamp;
                    if (report) Log("file written: " + file);
                }
            }
        }

        internal sealed class Repeat
        {
            public string method;
            public float next, rate;
        }

        internal sealed class Routine
        {
            private readonly MonoBehaviour owner;
            private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public readonly Coroutine handle = new Coroutine();
            public string name;
            public bool done;
            private float resumeAt;
            private WWW www;
            private Routine inner;
            private long steppedIn = -1;

            public Routine(MonoBehaviour owner, IEnumerator routine)
            {
                this.owner = owner;
                stack.Push(routine);
                handle.routine = this;
            }

            public bool Ready
            {
                get { return !done && frames > steppedIn && Time.time >= resumeAt && (www == null || www.isDone) && (inner == null || inner.done); }
            }

            /// <summary>Runs to the next yield; it resumes on a later frame once what it yielded is ready.</summary>
            public void Step()
            {
                steppedIn = frames;
                resumeAt = 0;
                www = null;
                inner = null;
                while (stack.Count > 0)
                {
                    bool more;
                    try
                    {
                        more = stack.Peek().MoveNext();
                    }
                    catch (Exception e)
                    {
                        Log("exception in coroutine of " + owner.GetType().Name + ": " + e.GetType().Name + ": " + e.Message);
                        break;
                    }
                    if (!more) { stack.Pop(); continue; }
                    object current = stack.Peek().Current;
                    if (current is IEnumerator nested) { stack.Push(nested); continue; }
                    if (current is WaitForSeconds wait) resumeAt = Time.time + wait.seconds;
                    else if (current is WWW w) www = w;
                    else if (current is Coroutine c) inner = c.routine;
                    else resumeAt = Time.time + FrameTime / 2;
                    return;
                }
                done = true;
                owner.routines.Remove(this);
            }
        }
    }
}
