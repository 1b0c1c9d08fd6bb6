// Stand-in for the Unity engine, not the engine itself: the host's loop, which plays the frames in
// Unity's order, and the scene manager that it serves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool hasQuit;
        internal static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
        internal static string activeScene, sceneToLoad;
        internal static int frames;

        // A fresh start of the program: no input held, time running, then the scene.
        public static void Start(string sceneName)
        {
            Input.held.Clear();
            Input.axes.Clear();
            Input.mousePosition = Vector3.zero;
            Time.timeScale = 1;
            frames = 0;
            hasQuit = false;
            Load(sceneName);
        }

        static void Load(string sceneName)
        {
            objects.Clear();
            coroutines.Clear();
            sceneToLoad = null;
            activeScene = sceneName;
            scenes[sceneName]();
        }

        public static void Frame()
        {
            foreach (MonoBehaviour b in Active<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Call(b, "Awake");
                if (b.enabled) Call(b, "OnEnable");
            }
            foreach (MonoBehaviour b in Active<MonoBehaviour>().Where(b => b.enabled && !b.started).ToList())
            {
                b.started = true;
                Call(b, "Start");
            }
            if (Time.timeScale > 0)
            {
                // Exactly one fixed step of 0.02 seconds runs per frame while time runs. Unity
                // runs as many fixed steps as elapsed time calls for, which may be none or
                // several.
                Send("FixedUpdate");
                foreach (Rigidbody2D body in Active<Rigidbody2D>().ToList()) body.Step(0.02f);
                foreach (Rigidbody body in Active<Rigidbody>().ToList()) body.Step(0.02f);
            }
            Send("Update");
            foreach (IEnumerator routine in coroutines.ToList())
            {
                // Only WaitForSecondsRealtime delays a coroutine here. Any other yielded value
                // resumes it on the next frame, whatever Unity would wait for.
                if (routine.Current is WaitForSecondsRealtime wait && Time.realtimeSinceStartup < wait.until) continue;
                if (!routine.MoveNext()) coroutines.Remove(routine);
            }
            Send("LateUpdate");
            if (sceneToLoad != null) Load(sceneToLoad);
            Input.down.Clear();
            Input.up.Clear();
            frames++;
        }

        public static void Press(KeyCode key)
        {
            Input.held.Add(key);
            Input.down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            Input.held.Remove(key);
            Input.up.Add(key);
        }

        public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;

        public static void SetMouse(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);

        internal static IEnumerable<T> Active<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>();

        static void Send(string methodName)
        {
            foreach (MonoBehaviour b in Active<MonoBehaviour>().Where(b => b.enabled && b.started).ToList())
            {
                if (b.gameObject.activeSelf) Call(b, methodName);
            }
        }

        // Message methods are found by name, public or not, as Unity does.
        internal static void Call(MonoBehaviour target, string methodName, object value = null)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.sceneToLoad = sceneName;

        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
    }
}
