// Stand-in for the Unity engine, not the engine itself: camera, renderers, sound, input, time and
// the application, each holding only the state that the scripts set and read (nothing is drawn or played).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// The first active camera wins whatever its tag or enabled flag, while Unity picks an
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectOfType<Camera>();

        // Orthographic, size 5, on an 800 x 600 screen.
        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            transform.position + new Vector3((position.x / 400 - 1) * 5 * 4 / 3, (position.y / 300 - 1) * 5, position.z);

        // Perspective, with a 60 degree field of view.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = MathF.Tan(MathF.PI / 6);
            return new Ray(transform.position, transform.rotation * new Vector3((position.x / 400 - 1) * tan * 4 / 3, (position.y / 300 - 1) * tan, 1));
        }
    }

    public class Sprite : Object { }

    public class Material : Object { }

    public class Gradient { }

    public class AnimationCurve { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class TrailRenderer : Renderer
    {
        public Gradient colorGradient;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[0];
        public bool useWorldSpace;
        public AnimationCurve widthCurve;
        public float widthMultiplier;
        public int numCapVertices;
        public Gradient colorGradient;

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;

        public Vector3 GetPosition(int index) => positions[index];
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Once set, isPlaying stays true, since nothing here ends the sound. Unity clears it when
        /// the clip finishes or Stop is called.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }

        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static void Quit() => Host.hasQuit = true;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => 0.02f * timeScale;
        public static float realtimeSinceStartup => Host.frames / 50f;
    }

    public enum KeyCode { W, S, R, Space, UpArrow, DownArrow, Escape, Mouse0, Mouse1, Joystick1Button0, Joystick1Button2 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; internal set; }
        public static bool anyKey => held.Count > 0;

        /// <summary>
        /// An axis never set reads 0 here, where Unity throws for an axis name that is not set up
        /// in its input manager.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);

        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        public static bool GetMouseButtonUp(int button) => up.Contains(KeyCode.Mouse0 + button);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;

        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text = "";
    }
}
