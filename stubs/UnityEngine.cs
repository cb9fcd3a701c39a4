// Stand-in for the Unity 4 engine (namespace UnityEngine), which is not rebuilt here: only the members that the
// game's scripts, Wheel, CarControl and host/ call, behaving as Unity does where the scripts depend on it.
// Nothing is drawn and no sound is heard: AudioSource.Play and Animation.Play print a line instead.
// Engine, at the bottom, is the host's side: its scenes, its frames and the player's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Destroying a component throws here, since obj is cast to GameObject, unlike Unity, which
        /// removes the component.
        /// </summary>
        public static void Destroy(Object obj) { Engine.destroyed.Add((GameObject)obj); }
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public AudioSource audio => gameObject.audio;
        public Animation animation => gameObject.animation;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(string methodName) { Engine.Resume(this, (IEnumerator)Engine.Method(this, methodName).Invoke(this, null)); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool active = true, kept, gone;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => active && !gone && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool Gone => gone || transform.parent != null && transform.parent.gameObject.Gone;
        public AudioSource audio => GetComponent<AudioSource>();
        public Animation animation => GetComponent<Animation>();

        public void SetActive(bool value) { active = value; }
        public T AddComponent<T>() where T : Component, new()
        {
            // Awake and OnEnable are never called in this stub, unlike Unity, which calls them
            // when a component is added to an active object; each frame runs only Start, Update
            // and OnGUI.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
        /// <summary>
        /// A message that no script on the object handles is dropped silently here, unlike Unity,
        /// which by default logs an error.
        /// </summary>
        public void SendMessage(string methodName) { Engine.Send(this, methodName, null); }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        public Transform parent
        {
            get => parentTransform;
            // Setting null throws here, unlike Unity, which detaches; the local position is kept,
            // so the world position changes, whereas Unity keeps the world position.
            set { parentTransform = value; value.children.Add(this); }
        }
        internal Transform root => parent == null ? this : parent.root;
        /// <summary>
        /// Only yaw is applied here, with no scale, pitch or roll, unlike Unity.
        /// </summary>
        public Vector3 position => parent == null ? localPosition : parent.position + Turn(localPosition, parent.eulerAngles.y);

        public Transform GetChild(int index) => children[index];
        public void Rotate(Vector3 eulers) { eulerAngles = eulerAngles + eulers; }
        public void Rotate(Vector3 axis, float angle) { Rotate(axis * (angle / axis.magnitude)); }
        public void Translate(Vector3 translation) { localPosition = localPosition + Turn(translation, eulerAngles.y); }

        // Turns v by a yaw in degrees: at 90, +z becomes +x.
        static Vector3 Turn(Vector3 v, float yaw)
        {
            double a = yaw * Math.PI / 180, cos = Math.Cos(a), sin = Math.Sin(a);
            return new Vector3((float)(v.x * cos + v.z * sin), v.y, (float)(v.z * cos - v.x * sin));
        }
    }

    // A box of the given size around transform.position.
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public float pitch = 1;
        public float volume = 1;
        float playedAt = float.NegativeInfinity;

        /// <summary>
        /// loop is ignored here: a looping source stops counting as playing after one clip length,
        /// unlike in Unity.
        /// </summary>
        public bool isPlaying => clip != null && Engine.clock - playedAt < clip.length;

        public void Play()
        {
            playedAt = Engine.clock;
            Console.WriteLine($"[audio] {gameObject.name}: {clip.name}");
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animation : Component
    {
        public void Play(string animation) { Console.WriteLine($"[animation] {gameObject.name}: {animation}"); }
    }

    public class Texture2D : Object
    {
        public int width;
    }

    public class Font : Object
    {
    }

    public class GUISkin : Object
    {
        public Font font;
    }

    public class AsyncOperation
    {
        public float progress;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum ScaleMode { StretchToFill }

    public enum KeyCode { A, D, S, W, Escape }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public Vector2 center => new Vector2(x + width / 2, y + height / 2);
        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public const float Rad2Deg = (float)(180 / Math.PI);

        public static float Round(float f) => (float)Math.Round(f);
        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static float MoveTowards(float current, float target, float maxDelta) =>
            Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
        public static float DeltaAngle(float current, float target) => ((target - current) % 360 + 540) % 360 - 180;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 480, unlike Unity, which reports the real screen.
        /// </summary>
        public static int width => 800;
        public static int height => 480;
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static bool pressed, released;

        // Origin bottom left, as in Unity.
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        /// <summary>
        /// The button number is ignored here, unlike Unity, where 1 and 2 are other buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => pressed;
    }

    public static class GUI
    {
        static readonly GUISkin builtinSkin = new GUISkin();
        static GUISkin current;
        public static Color color;

        public static GUISkin skin
        {
            get => current ?? builtinSkin;
            set => current = value;
        }

        public static void DrawTexture(Rect position, Texture2D image) { }
        public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode) { }

        // True in the frame in which the pointer is lifted inside position, for the first such button only.
        public static bool Button(Rect position, string text)
        {
            if (!Input.released || !position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y))) return false;
            Input.released = false;
            return true;
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index) { Engine.pending = index; }
        public static void LoadLevel(string name) { LoadLevel(Array.FindIndex(Engine.scenes, s => s.name == name)); }
        public static void Quit() { Engine.quit = true; }
    }

    // Kept in PlayerPrefs.txt in the working directory, one key=value a line.
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";

        static Dictionary<string, int> Read() => File.Exists(path)
            ? File.ReadLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Read().TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    // The host's side: it lists the scenes, starts at scene 0, runs frames and hands on the player's keys and touches.
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static (string name, Action load)[] scenes;
        public static bool quit;
        internal static List<GameObject> destroyed = new List<GameObject>();
        internal static int pending = -1;
        internal static float time, clock;
        static List<(MonoBehaviour owner, IEnumerator routine, float wake)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void Start((string name, Action load)[] sceneList)
        {
            scenes = sceneList;
            objects.Clear();
            coroutines.Clear();
            Input.held.Clear();
            Input.pressed = quit = false;
            Time.timeScale = 1;
            Load(0);
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            clock += seconds;
            var live = Behaviours();
            foreach (var b in live.Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                b.started = true;
                Call(b, "Start", null);
            }
            foreach (var b in live.Where(b => b.gameObject.activeInHierarchy)) Call(b, "Update", null);
            // Two differences from Unity: a coroutine that yields anything but WaitForSeconds,
            // null included, during Start or Update resumes in that same frame, and one whose
            // object is inactive waits to be active again instead of stopping.
            foreach (var c in coroutines.ToList().Where(c => time >= c.wake && c.owner.gameObject.activeInHierarchy))
            {
                coroutines.Remove(c);
                Resume(c.owner, c.routine);
            }
            Collide();
            // OnGUI runs once a frame here, unlike Unity, which calls it several times a frame,
            // once per GUI event.
            foreach (var b in Behaviours().Where(b => b.started)) Call(b, "OnGUI", null);
            Input.released = false;
            Input.down.Clear();
            Input.up.Clear();
            destroyed.ForEach(o => o.gone = true);
            destroyed.Clear();
            objects.RemoveAll(o => o.Gone);
            if (pending >= 0) Load(pending);
        }

        public static void Key(KeyCode key, bool pressed)
        {
            if (pressed ? Input.held.Add(key) : Input.held.Remove(key)) (pressed ? Input.down : Input.up).Add(key);
        }

        // x and y in GUI coordinates: origin top left.
        public static void Touch(float x, float y)
        {
            Input.mousePosition = new Vector3(x, Screen.height - y, 0);
            Input.pressed = true;
        }

        public static void Release()
        {
            Input.released = Input.pressed;
            Input.pressed = false;
        }

        static void Load(int level)
        {
            pending = -1;
            objects.ForEach(o => o.gone = !o.transform.root.gameObject.kept);
            objects.RemoveAll(o => o.gone);
            touching.Clear();
            Application.loadedLevel = level;
            scenes[level].load();
            Console.WriteLine($"[level] {level} {scenes[level].name}");
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        internal static MethodInfo Method(object target, string name) =>
            target.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) coroutines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static void Send(GameObject target, string message, object argument)
        {
            if (target.activeInHierarchy) target.components.OfType<MonoBehaviour>().ToList().ForEach(b => Call(b, message, argument));
        }

        static void Call(MonoBehaviour behaviour, string message, object argument)
        {
            var method = Method(behaviour, message);
            try
            {
                method?.Invoke(behaviour, method.GetParameters().Length == 1 ? new[] { argument } : null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        // Sends OnTriggerEnter and OnTriggerExit where a trigger is in the pair, else OnCollisionEnter, to both objects.
        static void Collide()
        {
            // No Rigidbody is needed and solid boxes never push each other apart, unlike Unity
            // physics; boxes also ignore rotation.
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].transform.root != colliders[j].transform.root && Overlap(colliders[i], colliders[j])) now.Add((colliders[i], colliders[j]));
            foreach (var (a, b) in now.Except(touching))
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a.gameObject, "OnTriggerEnter", b);
                    Send(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                    Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                }
            }
            foreach (var (a, b) in touching.Except(now).Where(p => p.Item1.isTrigger || p.Item2.isTrigger))
            {
                Send(a.gameObject, "OnTriggerExit", b);
                Send(b.gameObject, "OnTriggerExit", a);
            }
            touching = now;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y
                && Math.Abs(p.z - q.z) * 2 < a.size.z + b.size.z;
        }
    }
}
