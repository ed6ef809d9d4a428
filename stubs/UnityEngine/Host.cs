// Stands in for the Unity player loop. Host is the stand-in's own class that the example drives:
// it takes the build's scene names and a scene builder, runs frames, sets the next frame's input
// and lists the scene's objects. Nothing is drawn or played: sounds and logs become lines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;
        public static readonly List<string> Lines = new List<string>();
        public static string PrefsFile = "playerprefs.json";
        public static bool QuitRequested { get; internal set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static double time;
        internal static string sceneName;
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<Component> awakeQueue = new List<Component>();
        private static string[] scenes;
        private static Action<string> builder;
        private static string pending;
        private static int frame;
        private static bool building;

        internal class Call
        {
            public MonoBehaviour owner; public string method; public double due;
            public Call(MonoBehaviour owner, string method, double due) { this.owner = owner; this.method = method; this.due = due; }
        }

        private class Routine { public MonoBehaviour owner; public IEnumerator body; public double until; public int frame; }

        public static string Scene { get { return sceneName; } }
        public static IEnumerable<GameObject> Objects { get { return objects.FindAll(o => o.activeInHierarchy); } }

        /// <summary>Registers the build's scenes (in build order) and their builder, then loads scene 0.</summary>
        public static void Start(string[] sceneNames, Action<string> buildScene, int width, int height)
        {
            scenes = sceneNames;
            builder = buildScene;
            Screen.width = width;
            Screen.height = height;
            LoadNow(scenes[0]);
        }

        /// <summary>
        /// Loads a scene at once, as when it is played on its own. As after a Unity scene load, Awake
        /// runs once the whole scene is built, so the fields that the builder set are there.
        /// </summary>
        public static void LoadNow(string name)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.persistent) DestroyNow(go);
            sceneName = name;
            pending = null;
            building = true;
            builder(name);
            building = false;
            foreach (Component c in awakeQueue.ToArray()) if (c.gameObject.activeInHierarchy) Awake(c);
            awakeQueue.Clear();
            FlushDestroys();
        }

        /// <summary>Runs one frame; returns true when it ended with a scene load.</summary>
        public static bool Frame()
        {
            frame++;
            // Time advances by a fixed FrameTime each frame, unlike Unity, where it follows the
            // real frame durations.
            time = frame * (double)FrameTime;
            foreach (MonoBehaviour mb in Live())
                if (!mb.started && !destroyQueue.Contains(mb.gameObject)) { mb.started = true; Send(mb, "Start"); }
            foreach (MonoBehaviour mb in Live()) if (mb.started) Send(mb, "Update");
            // FixedUpdate runs exactly once a frame and after Update, unlike Unity, which runs it
            // on its own fixed timestep before Update, zero or more times a frame.
            foreach (MonoBehaviour mb in Live()) if (mb.started) Send(mb, "FixedUpdate");
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner == null || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.until >= 0 ? time >= r.until : frame > r.frame) Advance(r);
            }
            foreach (Call call in invokes.ToArray())
            {
                if (call.owner == null) invokes.Remove(call);
                else if (time >= call.due) { invokes.Remove(call); Send(call.owner, call.method); }
            }
            FlushDestroys();
            Input.Clear();
            if (pending == null) return false;
            LoadNow(pending);
            return true;
        }

        public static void Touch(Touch touch) { Input.touchList = new[] { touch }; }
        public static void Tilt(float z) { Input.accel = new Vector3(0, 0, z); }
        public static void KeyUp(KeyCode key) { Input.keyUp = key; }
        public static void ButtonDown(string button) { Input.button = button; }
        public static void MouseUp(Vector3 position) { Input.mouseUp = true; Input.mouse = position; }

        /// <summary>Takes an object out of the scene, as a prefab asset that Instantiate copies.</summary>
        public static void Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform) Prefab(child.gameObject);
        }

        internal static void Print(string line) { Lines.Add(line); }

        internal static void Request(string name)
        {
            if (Array.IndexOf(scenes, name) < 0)
                Print("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            else pending = name;
        }

        internal static void Request(int index) { Request(scenes[index]); }

        internal static void Awake(Component c)
        {
            if (building) { awakeQueue.Add(c); return; }
            if (c.awoken) return;
            c.awoken = true;
            Send(c, "Awake");
        }

        internal static void Awaken(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) Awake(c);
            foreach (Transform child in go.transform) if (child.gameObject.activeSelf) Awaken(child.gameObject);
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Advance(r);
        }

        internal static void StopRoutines(MonoBehaviour owner) { routines.RemoveAll(r => r.owner == owner); }

        private static void Advance(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Fail(e); more = false; }
            if (!more) { routines.Remove(r); return; }
            // Only WaitForSeconds waits by time; any other yielded value resumes on the next
            // frame, unlike Unity, where a yielded Coroutine, for instance, is waited on until it
            // ends.
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.until = wait != null ? time + wait.seconds - 1e-6 : -1;
            r.frame = frame;
        }

        private static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour mb && mb.enabled) live.Add(mb);
            return live;
        }

        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        private static void Send(Component target, string method)
        {
            string key = target.GetType().FullName + "." + method;
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null || target == null) return;
            // An exception in a message is printed as just its type and message, without the stack
            // trace that Unity logs.
            try { m.Invoke(target, null); }
            catch (TargetInvocationException e) { Fail(e.InnerException); }
        }

        internal static void Fail(Exception e) { Print(e.GetType().Name + ": " + e.Message); }

        private static void FlushDestroys()
        {
            foreach (Object o in destroyQueue.ToArray())
            {
                if (o is GameObject go) DestroyNow(go);
                else if (o is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
            }
            destroyQueue.Clear();
        }

        private static void DestroyNow(GameObject go)
        {
            foreach (Transform child in go.transform) DestroyNow(child.gameObject);
            go.transform.parent = null;
            objects.Remove(go);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
        }
    }
}
