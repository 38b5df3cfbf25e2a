// The engine stand-in's own driver, in place of Unity's player loop: scenes and assets that the start
// registers, the frame (Start, FixedUpdate every 0.02 s of game time with physics events, Update,
// coroutines, LateUpdate, OnGUI, then destroys and a requested level load), messages found by name,
// coroutines, box-collider physics events, the device (keys, touches, clicks) and the text screen.
// Nothing here is Unity's own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<Object>> makers = new Dictionary<string, Func<Object>>();
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static int assetDepth, sceneDepth;

        /// <summary>The fixed frame of tests: 1/60 s.</summary>
        public const float step = 1f / 60;
        /// <summary>Set by the start: frames follow the clock and WWW requests are not awaited.</summary>
        public static bool paced;
        internal static int frame;
        internal static float gameTime, realTime, fixedAcc, deltaTime, timeScale = 1;
        internal static string level = "", pendingLevel;
        static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static HashSet<(int, int)> contacts = new HashSet<(int, int)>();

        /// <summary>Exceptions thrown by scripts: logged and kept, and the frame goes on, as in Unity.</summary>
        public static readonly List<Exception> errors = new List<Exception>();
        public static TextWriter log = Console.Error;
        /// <summary>Every URL the game opened.</summary>
        public static readonly List<string> urls = new List<string>();
        public static RuntimePlatform platform;
        public static int width, height;
        /// <summary>The PlayerPrefs file: setting PLAYERPREFS, else playerprefs.txt in the working folder.</summary>
        public static string prefsFile;
        public static bool quit;

        static Engine() => Reset();

        /// <summary>Back to a fresh start: no objects, time 0, default settings; registrations stay.</summary>
        public static void Reset()
        {
            roots.Clear(); assets.Clear(); doomed.Clear(); routines.Clear(); contacts.Clear();
            errors.Clear(); urls.Clear();
            frame = 0; gameTime = realTime = fixedAcc = deltaTime = 0; timeScale = 1;
            level = ""; pendingLevel = null; quit = false; paced = false;
            platform = RuntimePlatform.LinuxPlayer;
            var size = (Environment.GetEnvironmentVariable("SCREEN") ?? "1280x720").Split('x');
            width = int.Parse(size[0]); height = int.Parse(size[1]);
            prefsFile = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
            PlayerPrefs.Reload();
            Input.Reset();
            Social.Reset();
            TouchScreenKeyboard.current = null;
        }

        // ---------------------------------------------------------------- scenes and assets

        public static void AddScene(string name, Action build) => scenes[name] = build;

        /// <summary>Registers what Resources.Load(path) returns; made once, outside the scene.</summary>
        public static void AddAsset(string path, Func<Object> make) { makers[path] = make; assets.Remove(path); }

        internal static Object LoadAsset(string path)
        {
            if (assets.TryGetValue(path, out var a)) return a;
            if (!makers.TryGetValue(path, out var make)) return null;
            assetDepth++;
            try { a = make(); } finally { assetDepth--; }
            if (a != null && string.IsNullOrEmpty(a.name)) a.name = path.Substring(path.LastIndexOf('/') + 1);
            return assets[path] = a;
        }

        /// <summary>Loads a level now (the start's first scene, or a test's).</summary>
        public static void Load(string name)
        {
            pendingLevel = null;
            foreach (var g in roots.ToArray()) if (!g.keep) DestroyNow(g);
            level = name;
            var before = new HashSet<GameObject>(roots);
            sceneDepth++;
            try { scenes[name](); } finally { sceneDepth--; }
            foreach (var g in roots.ToArray()) if (!before.Contains(g)) Refresh(g);
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            var stack = new Stack<GameObject>();
            for (int i = roots.Count - 1; i >= 0; i--) stack.Push(roots[i]);
            while (stack.Count > 0)
            {
                var g = stack.Pop();
                if (g.destroyed) continue;
                yield return g;
                for (int i = g.transform.kids.Count - 1; i >= 0; i--) stack.Push(g.transform.kids[i].gameObject);
            }
        }

        internal static Object Instantiate(Object original, Vector3? position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = Clone(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position ?? source.transform.position;
            copy.transform.localRotation = position.HasValue ? rotation : source.transform.rotation;
            foreach (var c in map.Values.OfType<MonoBehaviour>())
                foreach (var f in ReferenceFields(c.GetType()))
                    if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
            Refresh(copy);
            return map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name, assetDepth > 0) { tag = source.tag, self = source.self };
            map[source] = g;
            map[source.transform] = g.transform;
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            g.transform.Attach(parent);
            foreach (var c in source.components)
                if (!(c is Transform) && !c.destroyed) g.components.Add((Component)(map[c] = c.CopyTo(g)));
            foreach (var t in source.transform.kids) Clone(t.gameObject, g.transform, map);
            return g;
        }

        static readonly Dictionary<Type, FieldInfo[]> referenceFields = new Dictionary<Type, FieldInfo[]>();
        static FieldInfo[] ReferenceFields(Type type)
        {
            if (referenceFields.TryGetValue(type, out var fields)) return fields;
            var list = new List<FieldInfo>();
            for (var t = type; t != typeof(MonoBehaviour); t = t.BaseType)
                list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => typeof(Object).IsAssignableFrom(f.FieldType)));
            return referenceFields[type] = list.ToArray();
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj != null) doomed.Add((obj, gameTime + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            // A Transform passes through every branch and is left untouched; Unity also refuses to
            // destroy a Transform, but it logs an error, which this stub does not.
            if (obj is GameObject g)
            {
                Teardown(g);
                if (g.transform.up != null) g.transform.up.kids.Remove(g.transform); else roots.Remove(g);
            }
            else if (obj is MonoBehaviour mb)
            {
                Leave(mb);
                mb.destroyed = true;
                mb.gameObject.components.Remove(mb);
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else if (!(obj is Component)) obj.destroyed = true;
        }

        static void Teardown(GameObject g)
        {
            foreach (var t in g.transform.kids.ToArray()) Teardown(t.gameObject);
            foreach (var c in g.components.ToArray())
            {
                if (c is MonoBehaviour mb) Leave(mb);
                c.destroyed = true;
            }
            g.destroyed = true;
        }

        static void Leave(MonoBehaviour mb)
        {
            if (mb.onEnabled) { mb.onEnabled = false; Send(mb, "OnDisable"); }
            StopAll(mb);
            if (mb.awoken) Send(mb, "OnDestroy");
        }

        // ---------------------------------------------------------------- lifecycle and messages

        /// <summary>Brings the scripts under g in line with their activation: Awake, OnEnable, OnDisable.</summary>
        internal static void Refresh(GameObject g)
        {
            if (sceneDepth > 0 || g.template || g.destroyed) return;
            foreach (var c in g.components.ToArray()) if (c is MonoBehaviour mb) Sync(mb);
            foreach (var t in g.transform.kids.ToArray()) Refresh(t.gameObject);
        }

        internal static void Sync(MonoBehaviour mb)
        {
            var g = mb.gameObject;
            if (sceneDepth > 0 || g.template || mb.destroyed) return;
            if (g.activeInHierarchy && !mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
            bool on = !mb.destroyed && mb.awoken && mb.enabled && g.activeInHierarchy;
            if (on && !mb.onEnabled) { mb.onEnabled = true; Send(mb, "OnEnable"); }
            else if (!on && mb.onEnabled) { mb.onEnabled = false; Send(mb, "OnDisable"); }
            if (!g.activeInHierarchy) StopAll(mb);
        }

        static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy;

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name);
            return methods[(type, name)] = m;
        }

        internal static void Send(MonoBehaviour mb, string message, object arg = null)
        {
            var m = FindMethod(mb.GetType(), message);
            if (m == null) return;
            object result;
            try { result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Report(e.InnerException); return; }
            if (result is IEnumerator routine) StartCoroutine(mb, routine);
        }

        static void Report(Exception e)
        {
            errors.Add(e);
            log.WriteLine(e);
        }

        // ---------------------------------------------------------------- coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Report(new InvalidOperationException($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!"));
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            owner.routines.Add(c);
            routines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (c.done) return;
            if (!more) { c.done = true; c.owner.routines.Remove(c); return; }
            c.wait = c.routine.Current;
            c.frame = frame + 1;
            c.until = c.wait is WaitForSeconds w ? gameTime + w.seconds : 0;
        }

        static bool Ready(Coroutine c)
        {
            if (frame < c.frame) return false;
            switch (c.wait)
            {
                case WaitForSeconds _: return gameTime >= c.until;
                case Coroutine inner: return inner.done;
                case WWW www: return www.isDone;
                // Any other yield value resumes after the next frame's Update, as null does; Unity
                // instead resumes WaitForEndOfFrame at the end of the frame and WaitForFixedUpdate
                // after a fixed step.
                default: return true;
            }
        }

        internal static void StopAll(MonoBehaviour mb)
        {
            foreach (var c in mb.routines) c.done = true;
            mb.routines.Clear();
        }

        // ---------------------------------------------------------------- the frame

        /// <summary>One frame of dt seconds of real time (game time follows Time.timeScale).</summary>
        public static void Frame(float dt = step)
        {
            if (!paced) WWW.Settle();
            frame++;
            realTime += dt;
            deltaTime = dt * timeScale;
            gameTime += deltaTime;
            Input.Begin();
            var live = LiveScripts();
            foreach (var mb in live)
                if (!mb.started && Live(mb)) { mb.started = true; Send(mb, "Start"); }
            fixedAcc += deltaTime;
            // The fixed step is always 0.02 s, Unity's default, and nothing like
            // Time.fixedDeltaTime can change it; Physics after each step only raises contact
            // events and moves nothing.
            while (fixedAcc >= 0.02f - 1e-5f)
            {
                fixedAcc -= 0.02f;
                float frameDelta = deltaTime;
                deltaTime = 0.02f;
                Each(live, "FixedUpdate");
                Physics();
                deltaTime = frameDelta;
            }
            Each(live, "Update");
            foreach (var c in routines.ToArray()) if (!c.done && Ready(c)) Advance(c);
            routines.RemoveAll(c => c.done);
            Each(live, "LateUpdate");
            GUI.Begin();
            Each(live, "OnGUI");
            while (true)
            {
                var due = doomed.Where(d => d.at <= gameTime).ToList();
                if (due.Count == 0) break;
                doomed.RemoveAll(d => d.at <= gameTime);
                foreach (var d in due) DestroyNow(d.obj);
            }
            if (pendingLevel != null) Load(pendingLevel);
        }

        static void Each(List<MonoBehaviour> live, string message)
        {
            foreach (var mb in live) if (mb.started && Live(mb)) Send(mb, message);
        }

        /// <summary>Runs frames of the fixed step for that many seconds of real time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0 && !quit; i--) Frame();
        }

        /// <summary>Application.Quit: OnApplicationQuit to every script, prefs saved, the start ends.</summary>
        internal static void Quit()
        {
            if (quit) return;
            SendAll("OnApplicationQuit");
            PlayerPrefs.Save();
            quit = true;
        }

        /// <summary>The app left the screen and came back (a phone's switch away): OnApplicationPause to every script.</summary>
        public static void Pause() => SendAll("OnApplicationPause", true);

        static void SendAll(string message, object arg = null)
        {
            foreach (var mb in LiveScripts()) Send(mb, message, arg);
        }

        static List<MonoBehaviour> LiveScripts() => SceneObjects().Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(Live).ToList();

        // ---------------------------------------------------------------- physics events

        static void Physics()
        {
            // Only enabled BoxColliders are seen, and only the start of an overlap raises an
            // event: there is no Stay or Exit message, and nothing is pushed apart, unlike Unity's
            // physics.
            var colliders = SceneObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<BoxCollider>()).Where(c => c.enabled)
                .Select(c => (c, body: c.attachedRigidbody)).ToList();
            var now = new HashSet<(int, int)>();
            var starts = new List<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, ra) = colliders[i];
                    var (b, rb) = colliders[j];
                    // Two colliders with no rigidbody both give null and so never meet, as static
                    // colliders don't in Unity; two colliders on one rigidbody are skipped the
                    // same way.
                    if (ReferenceEquals(ra, rb) || !Overlap(a, b)) continue;
                    var key = a.id < b.id ? (a.id, b.id) : (b.id, a.id);
                    now.Add(key);
                    if (!contacts.Contains(key)) starts.Add((a, b));
                }
            contacts = now;
            foreach (var (a, b) in starts) { Contact(a, b); Contact(b, a); }
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            // Boxes are compared as axis-aligned boxes around the transform position, with size
            // taken as is and no account of rotation or scale as in Unity, and edges that only
            // touch don't count: sizes 2 and 2 with centres 2 apart give 4 < 4, which is false.
            return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y
                && Math.Abs(p.z - q.z) * 2 < a.size.z + b.size.z;
        }

        static void Contact(BoxCollider self, BoxCollider other)
        {
            bool trigger = self.isTrigger || other.isTrigger;
            object arg = trigger ? other : (object)new Collision(other);
            string message = trigger ? "OnTriggerEnter" : "OnCollisionEnter";
            var body = self.attachedRigidbody;
            foreach (var g in body == null || body.gameObject == self.gameObject ? new[] { self.gameObject } : new[] { self.gameObject, body.gameObject })
                if (g.activeInHierarchy)
                    foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray())
                        if (Live(mb)) Send(mb, message, arg);
        }

        // ---------------------------------------------------------------- the device

        /// <summary>A key goes down in the next frame and up in the one after.</summary>
        public static void Press(string key) => Input.Queue(key, 0);
        public static void Hold(string key) => Input.Queue(key, 1);
        public static void Release(string key) => Input.Queue(key, 2);
        /// <summary>A touch at a screen point (origin bottom left) in the next frame.</summary>
        public static void Touch(float x, float y, TouchPhase phase, int finger = 0) =>
            Input.nextTouches.Add(new Touch { fingerId = finger, position = new Vector2(x, y), phase = phase });
        /// <summary>A mouse click at a screen point (origin bottom left) in the next frame: GUI buttons see it.</summary>
        public static void Click(float x, float y) => Input.nextClicks.Add(new Vector2(x, y));

        // ---------------------------------------------------------------- the text screen

        static readonly Regex richText = new Regex("</?(size|color|b|i)[^>]*>");

        /// <summary>What a player sees: the scene, the GUI in hierarchy order (a GUITexture that draws
        /// something by its texture's name), what OnGUI drew, the road, opened URLs.</summary>
        public static string Text()
        {
            var sb = new StringBuilder();
            sb.AppendLine("== " + level + " ==");
            foreach (var g in SceneObjects().Where(g => g.activeInHierarchy))
                foreach (var c in g.components)
                {
                    if (c is GUIText t && t.enabled && !string.IsNullOrEmpty(t.text)) sb.AppendLine(richText.Replace(t.text, ""));
                    if (c is GUITexture x && x.enabled && x.texture != null && x.color.a > 0)
                        sb.AppendLine($"[{x.texture.name} {x.pixelInset.width:0}x{x.pixelInset.height:0}]");
                }
            foreach (var d in GUI.drawn) sb.AppendLine(d);
            Road(sb);
            if (TouchScreenKeyboard.current != null && !TouchScreenKeyboard.current.done)
                sb.AppendLine("keyboard: " + TouchScreenKeyboard.current.text + "_");
            Social.Show(sb);
            foreach (var u in urls) sb.AppendLine("opened " + u);
            return sb.ToString();
        }

        /// <summary>A top view of the six lanes (x -10 to 10) from the main camera up to 96 units ahead.</summary>
        static void Road(StringBuilder sb)
        {
            var cam = Camera.main;
            if (cam == null) return;
            Vector3 c = cam.transform.position;
            sb.AppendLine($"camera z {c.z:0}");
            var rows = new char[16][];
            for (int i = 0; i < rows.Length; i++) rows[i] = "      ".ToCharArray();
            bool any = false;
            foreach (var g in SceneObjects().Where(g => g.activeInHierarchy))
                foreach (var r in g.components.OfType<Renderer>())
                {
                    if (!r.enabled) continue;
                    Vector3 p = r.transform.position;
                    int col = (int)Math.Round((p.x + 10) / 4), row = (int)Math.Floor((p.z - c.z) / 6);
                    if (col < 0 || col > 5 || row < 0 || row > 15) continue;
                    rows[row][col] = r.letter != '\0' ? r.letter : g.name[0];
                    any = true;
                }
            if (any) for (int i = rows.Length - 1; i >= 0; i--) sb.AppendLine("|" + new string(rows[i]) + "|");
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal int frame;
        internal float until;
        internal bool done;
    }
}
