// Stand-in for Unity (not Unity): the host's frame loop and the static services the scripts call.
// Each frame is 1/60 s of real time; messages are called by name, as Unity does.
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host side: levels by name, the objects of the scene, and one frame at a time.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        internal static string pending;

        /// <summary>The program starts: nothing loaded, time at 0, then the first scene is built.</summary>
        public static void Start(Action firstScene)
        {
            Unload();
            pending = null;
            Time.realtimeSinceStartup = Time.time = 0;
            Time.timeScale = 1;
            // Twice: the button is up now and was up the frame before.
            Input.Feed(false, default);
            Input.Feed(false, default);
            PlayerPrefs.values = null;
            firstScene();
        }

        public static void Frame(bool mouseDown, Vector3 mousePosition)
        {
            Input.Feed(mouseDown, mousePosition);
            Time.deltaTime = Time.timeScale / 60;
            Time.realtimeSinceStartup += 1f / 60;
            Time.time += Time.deltaTime;
            var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => !b.awake))
            {
                b.awake = true;
                Send(b, "Awake");
            }
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (var b in behaviours) Send(b, "Update");
            Physics.Step(Time.deltaTime);
            if (pending != null)
            {
                Unload();
                var level = pending;
                pending = null;
                levels[level]();
            }
        }

        static void Unload()
        {
            objects.Clear();
            Physics.contacts.Clear();
        }

        /// <summary>Calls the message on every script of the object that has it; a throw is printed and the frame goes on.</summary>
        internal static void Send(GameObject target, string message, object argument)
        {
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList()) Send(b, message, argument);
        }

        static void Send(MonoBehaviour behaviour, string message, object argument = null)
        {
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null) return;
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + behaviour.GetType().Name + "." + message);
            }
        }
    }

    public static class Time
    {
        public static float realtimeSinceStartup { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Input
    {
        static bool down, wasDown;
        public static Vector3 mousePosition { get; private set; }

        internal static void Feed(bool buttonDown, Vector3 position)
        {
            wasDown = down;
            down = buttonDown;
            mousePosition = position;
        }

        // "Fire1", the mouse button, is the only button there is.
        public static bool GetButton(string button) => down;
        public static bool GetButtonDown(string button) => down && !wasDown;
        public static bool GetButtonUp(string button) => !down && wasDown;
    }

    public static class Application
    {
        /// <summary>The registered level is built after the frame, in place of every object now loaded.</summary>
        public static void LoadLevel(string name) => Engine.pending = name;
    }

    public static class Screen
    {
        public static int width => 960;
        public static int height => 640;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Ints kept in a plain text file, one "key=value" a line.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> values;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS") is { Length: > 0 } path ? path : "playerprefs.txt";

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath).Where(l => l.Contains('=')))
                        values[line.Split('=')[0]] = int.Parse(line.Split('=')[1]);
                return values;
            }
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public static float Abs(float f) => Math.Abs(f);
        public static float Sin(float f) => MathF.Sin(f);
        public static float Floor(float f) => MathF.Floor(f);
    }
}
