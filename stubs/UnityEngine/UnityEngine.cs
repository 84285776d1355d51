// Stand-in for the Unity engine (namespace UnityEngine), which can't be had here. It is no
// renderer: it keeps the objects, components and their messages, the frame loop with coroutines,
// input, time, resources, player prefs and the device calls that the game's scripts and the
// example use, and Engine lets the example drive it in place of the Unity player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object reads as null, as in Unity.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// The copy keeps the original's name here, while Unity appends "(Clone)" to the name of an
        /// instantiated object.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent = null)
        {
            GameObject copy = Copy(original);
            copy.transform.SetParent(parent);
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Copy(original);
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            copy.transform.SetParent(null);
            return copy;
        }

        // Copies the hierarchy with its field values; references into it point at the copy.
        static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = original.Clone(map);
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object to))
                            f.SetValue(c, to);
            return copy;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(GameObject obj)
        {
            if (obj)
                Engine.doomed.Add(obj);
        }

        public static void DontDestroyOnLoad(GameObject target) { target.kept = true; }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws when a tag is set that is not
        /// defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal bool kept;
        internal List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject") : this(name, new Transform())
        {
            (Engine.pending ?? Engine.roots).Add(this);
        }

        GameObject(string name, Transform transform)
        {
            this.name = name;
            if (transform != null)
                Add(transform);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeInHierarchy
        {
            get { return this && activeSelf && (transform.parent ? transform.parent.gameObject.activeInHierarchy : Engine.roots.Contains(this)); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy)
                Changed(!was);
        }

        // Called when this object has just become active or inactive in the hierarchy.
        internal void Changed(bool active)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                if (active) b.Enable(); else b.Disable();
            foreach (Transform child in transform.children.ToList())
                if (child.gameObject.activeSelf)
                    child.gameObject.Changed(active);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return default(T);
        }

        /// <summary>
        /// This stub also looks through inactive children and returns this object's own component
        /// even when it is inactive, while Unity's GetComponentInChildren without includeInactive
        /// skips components on inactive objects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null)
                    found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Add(c);
            if (c is MonoBehaviour b && activeInHierarchy)
                b.Enable();
            return c;
        }

        void Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        internal GameObject Clone(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name, null) { tag = tag, activeSelf = activeSelf };
            map[this] = copy;
            foreach (Component c in components)
            {
                Component k = c.Copy();
                copy.Add(k);
                map[c] = k;
            }
            foreach (Transform child in transform.children)
                child.gameObject.Clone(map).transform.Attach(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        internal virtual Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get { return parentTransform; } }

        /// <summary>
        /// Read-only and internal here, while Unity's Transform.position is public and can be set.
        /// </summary>
        internal Vector3 position { get { return parent ? parent.TransformPoint(localPosition) : localPosition; } }

        Vector3 TransformPoint(Vector3 p)
        {
            Vector3 q = localPosition + localRotation * new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            return parent ? parent.TransformPoint(q) : q;
        }

        public void SetParent(Transform p)
        {
            bool was = gameObject.activeInHierarchy;
            if (parent)
                parent.children.Remove(this);
            parentTransform = null;
            Engine.roots.Remove(gameObject);
            Engine.pending?.Remove(gameObject);
            if (p)
                Attach(p);
            else
                (Engine.pending ?? Engine.roots).Add(gameObject);
            if (was != gameObject.activeInHierarchy)
                gameObject.Changed(!was);
        }

        internal void Attach(Transform p)
        {
            parentTransform = p;
            p.children.Add(this);
        }

        // Moves along the object's own rotated axes.
        public void Translate(float x, float y, float z) { localPosition += localRotation * new Vector3(x, y, z); }

        internal override Component Copy()
        {
            var copy = (Transform)base.Copy();
            copy.parentTransform = null;
            copy.children = new List<Transform>();
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        // Runs to the first yield now, then resumes once a frame.
        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Engine.Routine { owner = this, body = routine };
            Engine.routines.Add(r);
            Engine.Step(r);
        }

        public static void print(object message) { Debug.Log(message); }

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Engine.Send(this, "Awake");
            }
            Engine.Send(this, "OnEnable");
        }

        internal void Disable()
        {
            Engine.Send(this, "OnDisable");
            Engine.routines.RemoveAll(r => r.owner == this);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public class Camera : Component
    {
        public float orthographicSize = 5;
        /// <summary>
        /// Takes the first active object that has a Camera and ignores tags, while Unity's
        /// Camera.main looks for an enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return Engine.Active().Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c); } }
    }

    public class Canvas : Component { }
    public class Sprite : Object { }
    public class SpriteRenderer : Component { public Sprite sprite; }
    public class TextAsset : Object { public byte[] bytes; }
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) { Debug.Log("sound: " + clip.name); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static Vector2 one { get { return new Vector2(1, 1); } }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Vector4 zero { get { return new Vector4(0, 0, 0, 0); } }
        public static Vector4 one { get { return new Vector4(1, 1, 1, 1); } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static implicit operator Color(Vector4 v) { return new Color(v.x, v.y, v.z, v.w); }
        public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
        public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

        // Turns about z, then x, then y, in degrees, as Unity does.
        public static Quaternion Euler(float x, float y, float z)
        {
            return Axis(new Vector3(0, 1, 0), y) * Axis(new Vector3(1, 0, 0), x) * Axis(new Vector3(0, 0, 1), z);
        }

        static Quaternion Axis(Vector3 axis, float degrees)
        {
            double half = degrees * Math.PI / 360;
            Vector3 v = axis * (float)Math.Sin(half);
            return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Cross(u, v) * 2;
            return v + t * q.w + Cross(u, t);
        }

        static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }
    }

    public static class Time
    {
        /// <summary>
        /// A plain field with a fixed step of 0.02 that any code can set, while Unity's deltaTime
        /// is read-only and measured each frame; time grows only when Engine.Frame runs.
        /// </summary>
        public static float deltaTime = 0.02f;
        public static float time;
    }

    public enum KeyCode { None, Escape, UpArrow, DownArrow }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool held, down, up;
        internal static KeyCode key;
        /// <summary>
        /// The button number is ignored, so every button reads as the one pointer, while Unity
        /// tells buttons 0, 1 and 2 apart.
        /// </summary>
        public static bool GetMouseButton(int button) { return held; }
        public static bool GetMouseButtonDown(int button) { return down; }
        public static bool GetMouseButtonUp(int button) { return up; }
        public static bool GetKeyDown(KeyCode k) { return key == k; }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 720 by 1280 size that can be set, while Unity reports the real screen and its
        /// fields are read-only.
        /// </summary>
        public static int width = 720;
        public static int height = 1280;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }

    public static class Application
    {
        /// <summary>
        /// Always Android here, whatever the machine.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }

    public static class Resources
    {
        // Reads Resources/<path>.bytes beside the built assembly.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".bytes");
            return File.Exists(file) ? new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(file) } : null;
        }
    }

    // Kept as key=value lines in a file; PLAYERPREFS names it, else it lies beside the program.
    public static class PlayerPrefs
    {
        public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");

        static Dictionary<string, int> Read()
        {
            if (!File.Exists(path))
                return new Dictionary<string, int>();
            return File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
        }

        public static int GetInt(string key) { return Read().GetValueOrDefault(key); }
        public static bool HasKey(string key) { return Read().ContainsKey(key); }

        /// <summary>
        /// Each call rewrites the whole file at once, while Unity keeps changes in memory until
        /// PlayerPrefs.Save or quitting.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    // A device stand-in for Java objects on Android: it keeps what is set on an object and prints
    // the intent that startActivity receives.
    public class AndroidJavaObject
    {
        readonly string className;
        readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className) { this.className = className; }

        /// <summary>
        /// Records the call and returns this object itself cast to T, whatever the method, while
        /// Unity calls the Java method and converts its result.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add(methodName + "(" + Join(args) + ")");
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "startActivity")
                Debug.Log("startActivity: " + args[0]);
            else
                calls.Add(methodName + "(" + Join(args) + ")");
        }

        public T GetStatic<T>(string fieldName)
        {
            string field = className + "." + fieldName;
            return typeof(T) == typeof(string) ? (T)(object)field : (T)(object)new AndroidJavaObject(field);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return new AndroidJavaObject(className).Call<T>(methodName, args);
        }

        static string Join(object[] args)
        {
            return string.Join(", ", args.Select(a => a is string[] list ? "[" + string.Join(", ", list) + "]" : a));
        }

        public override string ToString() { return className + " { " + string.Join(", ", calls) + " }"; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    // Not Unity's: the player loop, which the example drives one frame at a time.
    public static class Engine
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<GameObject> pending;
        internal static List<GameObject> doomed = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        internal static List<Action> later = new List<Action>();
        internal static string sceneToLoad;
        static GameObject pressedPiece;
        static Button pressedButton;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;
        }

        // Takes a scene object out of the scene, as a prefab asset.
        public static GameObject Asset(GameObject go)
        {
            roots.Remove(go);
            pending?.Remove(go);
            return go;
        }

        // Ends every object, kept ones too, as a new start of the program would.
        public static void Clear()
        {
            foreach (GameObject g in roots.ToList())
                Kill(g);
            routines.Clear();
            later.Clear();
            sceneToLoad = null;
        }

        public static List<GameObject> Active()
        {
            var list = new List<GameObject>();
            foreach (GameObject g in roots.ToList())
                Collect(g, list);
            return list;
        }

        static void Collect(GameObject g, List<GameObject> list)
        {
            if (!g || !g.activeSelf)
                return;
            list.Add(g);
            foreach (Transform child in g.transform.children)
                Collect(child.gameObject, list);
        }

        public static void Pointer(Vector2 at, bool held)
        {
            Input.down = held && !Input.held;
            Input.up = !held && Input.held;
            Input.held = held;
            Input.mousePosition = at;
            Frame();
        }

        public static void Tap(Button button)
        {
            pressedButton = button;
            Vector2 at = ScreenPoint(button.gameObject);
            Pointer(at, true);
            Pointer(at, false);
        }

        public static void Key(KeyCode key)
        {
            Input.key = key;
            Frame();
        }

        public static void Hover(GameObject g, bool enter)
        {
            foreach (Component c in g.components.ToList())
            {
                if (enter && c is IPointerEnterHandler over)
                    over.OnPointerEnter(new PointerEventData());
                if (!enter && c is IPointerExitHandler away)
                    away.OnPointerExit(new PointerEventData());
            }
        }

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            List<Action> due = later;
            later = new List<Action>();
            due.ForEach(a => a());
            if (Input.down)
            {
                if (pressedButton == null)
                    pressedButton = Hit(g => g.GetComponent<Button>() != null)?.GetComponent<Button>();
                // A press on a button is the button's alone.
                if (pressedButton == null)
                    pressedPiece = Hit(g => !InCanvas(g) && g.components.Any(c => Method(c.GetType(), "OnMouseDown") != null));
                if (pressedPiece)
                    SendAll(pressedPiece, "OnMouseDown");
            }
            if (Input.up && pressedPiece)
                SendAll(pressedPiece, "OnMouseUp");
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.gameObject.activeInHierarchy)
                    Send(b, "Update");
            if (Input.up)
            {
                Button b = pressedButton;
                if (b && b.interactable && b.gameObject.activeInHierarchy && b.target && Hit(g => g == b.gameObject))
                    Send(b.target, b.method);
                pressedButton = null;
                pressedPiece = null;
            }
            foreach (Routine r in routines.ToList())
                if (routines.Contains(r) && (r.wait -= Time.deltaTime) < 0.0001f)
                    Step(r);
            EndOfFrame();
            Input.down = Input.up = false;
            Input.key = KeyCode.None;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static void Step(Routine r)
        {
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                more = false;
            }
            if (!more)
                routines.Remove(r);
            else
                r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
        }

        static void EndOfFrame()
        {
            Reap();
            if (sceneToLoad == null)
                return;
            string scene = sceneToLoad;
            sceneToLoad = null;
            doomed.AddRange(roots.Where(g => !g.kept));
            Reap();
            // The scene's objects are all made before any of them awakes.
            pending = new List<GameObject>();
            SceneManagement.SceneManager.scenes[scene]();
            List<GameObject> loaded = pending;
            pending = null;
            foreach (GameObject g in loaded)
            {
                roots.Add(g);
                if (g.activeSelf)
                    g.Changed(true);
            }
            Reap();
        }

        static void Reap()
        {
            while (doomed.Count > 0)
            {
                GameObject g = doomed[0];
                doomed.RemoveAt(0);
                if (g)
                    Kill(g);
            }
        }

        static void Kill(GameObject g)
        {
            if (g.activeInHierarchy)
                g.Changed(false);
            if (g.transform.parent)
                g.transform.parent.children.Remove(g.transform);
            roots.Remove(g);
            Mark(g);
        }

        static void Mark(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components)
                c.destroyed = true;
            foreach (Transform child in g.transform.children)
                Mark(child.gameObject);
        }

        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                methods[(type, name)] = m;
            }
            return m;
        }

        // Calls a message method by name, private ones too; an error is printed and play goes on.
        internal static void Send(object target, string name)
        {
            try
            {
                Method(target.GetType(), name)?.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        static void SendAll(GameObject g, string name)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                Send(b, name);
        }

        static bool InCanvas(GameObject g)
        {
            for (Transform t = g.transform; t; t = t.parent)
                if (t.GetComponent<Canvas>())
                    return true;
            return false;
        }

        // Screen pixels, y up: a canvas is laid out in them; the world is seen through Camera.main.
        public static Vector2 ScreenPoint(GameObject g)
        {
            Vector3 p = g.transform.position;
            Camera cam = Camera.main;
            if (InCanvas(g) || !cam)
                return p;
            float k = PixelsPerUnit(cam);
            Vector3 c = cam.transform.localPosition;
            return new Vector2((p.x - c.x) * k + Screen.width / 2f, (p.y - c.y) * k + Screen.height / 2f);
        }

        static float PixelsPerUnit(Camera cam) { return Screen.height / (2 * cam.orthographicSize); }

        // The topmost active object that the pointer is over: a UI object is 120 pixels square, a
        // sprite one unit square at its scale.
        static GameObject Hit(Func<GameObject, bool> wanted)
        {
            return Active().LastOrDefault(g =>
            {
                if (!wanted(g))
                    return false;
                float half = InCanvas(g) || !Camera.main ? 60 : g.transform.localScale.x * PixelsPerUnit(Camera.main) / 2;
                Vector2 p = ScreenPoint(g);
                return Math.Abs(p.x - Input.mousePosition.x) <= half && Math.Abs(p.y - Input.mousePosition.y) <= half;
            });
        }
    }
}
