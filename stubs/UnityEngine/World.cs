// Stand-in for the Unity engine (not Unity's code): the frame loop as Unity runs it (Awake/OnEnable,
// Start, FixedUpdate, triggers, Update, Invoke, coroutines, OnGUI, end-of-frame destroys and scene
// loads), time counted from the frames the host runs, and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class World
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<string[]> messages = new List<string[]>();
        internal static bool loading;
        internal static int sceneToLoad = -1;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>Calls a script's message method (private ones too), logging what it throws as Unity does.</summary>
        internal static void Send(Component c, string method, object arg = null)
        {
            if (!(c is MonoBehaviour)) return;
            string key = c.GetType().FullName + "." + method + (arg == null ? 0 : 1);
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = c.GetType(); m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == method && mi.GetParameters().Length == (arg == null ? 0 : 1)) m = mi;
                methods[key] = m;
            }
            if (m == null) return;
            try
            {
                m.Invoke(c, arg == null ? null : new object[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
            }
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            if (c is Behaviour && ((Behaviour)c).enabled && !c.destroyed) Send(c, "OnEnable");
        }

        /// <summary>The object and its children that are active themselves.</summary>
        static void Subtree(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform t in go.transform.children.ToArray())
                if (t.gameObject.active) Subtree(t.gameObject, into);
        }

        internal static void Activate(GameObject go)
        {
            if (loading || go.isAsset) return;
            List<GameObject> list = new List<GameObject>();
            Subtree(go, list);
            foreach (GameObject o in list)
                foreach (Component c in o.components.ToArray())
                    if (o.activeInHierarchy) Wake(c);
        }

        internal static void Deactivate(GameObject go)
        {
            if (loading || go.isAsset) return;
            List<GameObject> list = new List<GameObject>();
            Subtree(go, list);
            foreach (GameObject o in list)
                foreach (Component c in o.components.ToArray())
                    if (c.awoken && c is Behaviour && ((Behaviour)c).enabled) Send(c, "OnDisable");
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name);
            copy.components.Clear();
            foreach (Component c in original.components)
            {
                // MemberwiseClone copies every field, private and unserialized ones too, and
                // leaves references to objects in the copied tree pointing at the original's.
                // Unity's Instantiate copies only serialized fields and points such references at
                // the copies.
                Component cc = (Component)c.GetType().GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
                cc.awoken = cc.started = false;
                copy.Attach(cc);
            }
            Transform t = copy.GetComponent<Transform>();
            copy.transform = t;
            t.Unlink();
            copy.tag = original.tag;
            copy.layer = original.layer;
            copy.active = original.active;
            t.SetParent(parent, false);
            foreach (Transform child in original.transform.children) Clone(child.gameObject, t);
            return copy;
        }

        /// <summary>Removes an object and its children from the world, as Destroy does at the end of the frame.</summary>
        internal static void DestroyNow(Object obj)
        {
            // No OnDestroy is sent here, unlike Unity, which calls it on each destroyed script.
            if (obj.destroyed) return;
            if (obj is Component)
            {
                Component c = (Component)obj;
                if (c.awoken && c is Behaviour && ((Behaviour)c).enabled && c.gameObject.activeInHierarchy) Send(c, "OnDisable");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject go = (GameObject)obj;
            if (go.activeInHierarchy) Deactivate(go);
            Forget(go);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
        }

        static void Forget(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform t in go.transform.children) Forget(t.gameObject);
        }

        internal static bool Step(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
                return false;
            }
            co.frame = Time.frameCount;
            co.wait = co.routine.Current;
            if (co.wait is WaitForSeconds) co.until = Time.time + ((WaitForSeconds)co.wait).seconds;
            if (co.wait is WaitForSecondsRealtime) co.until = Time.realtimeSinceStartup + ((WaitForSecondsRealtime)co.wait).seconds;
            return true;
        }

        static bool Ready(Coroutine co)
        {
            if (co.frame == Time.frameCount) return false;
            if (co.wait is WaitForSeconds) return Time.time >= co.until;
            if (co.wait is WaitForSecondsRealtime) return Time.realtimeSinceStartup >= co.until;
            if (co.wait is CustomYieldInstruction) return !((CustomYieldInstruction)co.wait).keepWaiting;
            // Any other yield, a Coroutine from StartCoroutine included, resumes on the next frame
            // here, unlike Unity, which waits for a yielded coroutine to finish.
            return true;
        }

        static IEnumerable<MonoBehaviour> Scripts()
        {
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour) yield return (MonoBehaviour)c;
        }

        internal static void Frame()
        {
            Time.frameCount++;
            // deltaTime is a fixed sixtieth of a second times timeScale here, unlike Unity, which
            // measures each frame's real length.
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += 1 / 60f;
            foreach (string[] m in messages.ToArray())
            {
                messages.Remove(m);
                GameObject target = GameObject.Find(m[0]);
                if (target != null) target.SendMessage(m[1], m[2]);
            }
            foreach (MonoBehaviour b in Scripts())
                if (b.awoken && !b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (MonoBehaviour b in Scripts())
                if (b.started && b.isActiveAndEnabled) Send(b, "FixedUpdate");
            Physics.Step();
            // No LateUpdate follows Update in this loop, unlike Unity, which calls it on each
            // active, enabled script after Update.
            foreach (MonoBehaviour b in Scripts())
                if (b.started && b.isActiveAndEnabled) Send(b, "Update");
            foreach (Invocation inv in invokes.ToArray())
                if (Time.time >= inv.due)
                {
                    invokes.Remove(inv);
                    if (!inv.target.destroyed) Send(inv.target, inv.method);
                }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
                else if (Ready(co) && !Step(co)) coroutines.Remove(co);
            }
            GUILayout.labels.Clear();
            foreach (MonoBehaviour b in Scripts())
                if (b.started && b.isActiveAndEnabled) Send(b, "OnGUI");
            foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
            destroyQueue.Clear();
            if (sceneToLoad >= 0) LoadScene();
        }

        static void LoadScene()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keep) DestroyNow(go);
            SceneManager.active = new Scene(sceneToLoad);
            sceneToLoad = -1;
            int first = objects.Count;
            loading = true;
            // Unity raises sceneLoaded after the new scene's objects have had Awake and OnEnable.
            // Here it comes first, and those calls follow for the root objects the handler made.
            if (SceneManager.sceneLoaded != null) SceneManager.sceneLoaded(SceneManager.active, LoadSceneMode.Single);
            loading = false;
            foreach (GameObject go in objects.GetRange(first, objects.Count - first))
                if (go.transform.parent == null && go.activeInHierarchy) Activate(go);
        }
    }

    /// <summary>The host's side of the frame loop: the example runs the frames and reads the screen.</summary>
    public static class PlayerLoop
    {
        public static void RunFrame()
        {
            World.Frame();
        }

        /// <summary>The scene's root objects, in the order they were created.</summary>
        public static List<GameObject> RootObjects()
        {
            return World.objects.FindAll(o => o.transform.parent == null);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale = 1f;
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal object wait;
        internal float until;
        internal int frame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }

    /// <summary>A method that MonoBehaviour.Invoke calls at a given scaled time.</summary>
    internal class Invocation
    {
        internal float due;
        internal MonoBehaviour target;
        internal string method;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
        /// <summary>
        /// Always false here, so only World's loop, which checks the seconds itself, makes it wait.
        /// Unity's keeps returning true until the time has passed.
        /// </summary>
        public override bool keepWaiting { get { return false; } }
    }

    /// <summary>A yield instruction that keeps its coroutine waiting while keepWaiting is true.</summary>
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public static class Debug
    {
        /// <summary>The game's log goes to standard error, apart from the screen and the SDK's lines.</summary>
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

    public static class Application
    {
        /// <summary>The stand-in plays an Android phone.</summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            // The process ends at once, and no script gets the OnApplicationQuit that Unity sends
            // before quitting.
            Environment.Exit(0);
        }
    }

    public static class Screen
    {
        public static int width = 720;
        public static int height = 1280;

        public static void SetResolution(int w, int h, bool fullscreen)
        {
            width = w;
            height = h;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public Scene(int index) : this() { buildIndex = index; }
        public int buildIndex { get; private set; }
    }

    public static class SceneManager
    {
        internal static Scene active;
        /// <summary>Called when a scene loads, before its objects wake: the host builds the scene here.</summary>
        public static UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>Set by the host: the scenes in the build are 0 to sceneCountInBuildSettings - 1.</summary>
        public static int sceneCountInBuildSettings { get; set; }

        public static Scene GetActiveScene() { return active; }

        /// <summary>Loads the scene at the end of the frame; a scene not in the build loads nothing.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex >= 0 && sceneBuildIndex < sceneCountInBuildSettings) World.sceneToLoad = sceneBuildIndex;
            else Debug.Log("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings");
        }
    }
}
