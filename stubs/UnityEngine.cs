// Stand-in for the Unity engine: only the members the scripts and the host call. One global scene;
// Engine.Frame plays a frame (Start, coroutines, game time) and AddComponent fills serialized fields
// as the editor would, so a scene or prefab is whole.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object {
        public virtual string name { get; set; }

        /// <summary>
        /// Destroys at once, and only GameObjects. Unity defers destruction to the end of the
        /// frame, and it also removes a passed Component, which this stub ignores.
        /// </summary>
        public static void Destroy(Object obj) {
            (obj as GameObject)?.destroy();
        }

        /// <summary>
        /// Only prefabs from Resources.Load can be cloned here, and the clone keeps the prefab's
        /// name; Unity clones any object and appends (Clone) to the name.
        /// </summary>
        public static Object Instantiate(Object original) {
            return ((Prefab)original).create();
        }

        public static T FindObjectOfType<T>() where T : Component {
            return GameObject.all.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).FirstOrDefault(c => null != c);
        }
    }

    class Prefab : Object {
        public string[] types;

        public GameObject create() {
            GameObject go = new GameObject(name);
            foreach (string type in types) {
                go.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(type)).First(t => null != t));
            }
            return go;
        }
    }

    public class GameObject : Object {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        private bool _active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name) {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeSelf { get { return _active; } }
        public bool activeInHierarchy {
            get { return _active && !destroyed && (null == transform.parent || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only sets the flag; Unity also runs OnEnable or OnDisable on the scripts.
        /// </summary>
        public void SetActive(bool value) {
            _active = value;
        }

        public T AddComponent<T>() where T : Component {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Awake and OnEnable are never called here, whereas Unity calls them as a component is
        /// added to an active object. Unity also leaves the serialized fields of an added component
        /// empty instead of creating child objects for them.
        /// </summary>
        internal Component AddComponent(Type type) {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            for (Type t = type; t != typeof(Component); t = t.BaseType) {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && null == f.GetValue(c)) {
                        f.SetValue(c, fill(f.FieldType, f.Name));
                    }
                }
            }
            return c;
        }

        private object fill(Type type, string field) {
            if (type.IsArray) {
                object item = fill(type.GetElementType(), field);
                if (null == item) {
                    return null;
                }
                Array array = Array.CreateInstance(type.GetElementType(), 1);
                array.SetValue(item, 0);
                return array;
            }
            if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) {
                return null;
            }
            GameObject child = new GameObject(field);
            child.transform.parent = transform;
            return type == typeof(GameObject) ? child : child.AddComponent(type);
        }

        public T GetComponent<T>() where T : class {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>() where T : class {
            if (!activeInHierarchy) {
                return new T[0];
            }
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        /// <summary>The newest active object of that name, or null.</summary>
        public static GameObject Find(string name) {
            // Matches the name only; Unity also accepts a slash-separated path.
            return all.LastOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag) {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return all.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag) {
            return FindWithTag(tag);
        }

        /// <summary>Calls the named method on every script of the object; a string value is parsed to
        /// the method's one parameter.</summary>
        public void SendMessage(string methodName, object value = null) {
            // A method found on no script is skipped silently, whereas Unity by default logs an
            // error when there is no receiver. Unity also passes a string argument unchanged
            // instead of converting it.
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray()) {
                MethodInfo m = Engine.method(mb, methodName, value == null ? 0 : 1);
                if (null == m) {
                    continue;
                }
                if (value is string s && m.GetParameters()[0].ParameterType != typeof(string)) {
                    Type p = m.GetParameters()[0].ParameterType;
                    value = p.IsEnum ? Enum.Parse(p, s) : Convert.ChangeType(s, p, System.Globalization.CultureInfo.InvariantCulture);
                }
                Engine.call(mb, m, value == null ? null : new[] { value });
            }
        }

        internal void destroy() {
            if (destroyed) {
                return;
            }
            destroyed = true;
            all.Remove(this);
            transform.parent = null;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>()) {
                Engine.call(mb, Engine.method(mb, "OnDestroy", 0), null);
            }
            foreach (Transform child in transform.children.ToArray()) {
                child.gameObject.destroy();
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : class {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>() where T : class {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    public class Transform : Component {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform _parent;
        public Vector3 localPosition;

        public Transform parent {
            get { return _parent; }
            // Only the parent link changes; Unity by default keeps the world position by adjusting
            // localPosition.
            set {
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) {
            return children[index];
        }
    }

    public class Behaviour : Component {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) {
            Engine.startCoroutine(this, routine);
        }
    }

    /// <summary>Plays the frames: the host and the tests call it.</summary>
    public static class Engine {
        private class Routine {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float until;
        }

        private static readonly List<Routine> _routines = new List<Routine>();
        private static int _frame;
        public static float time { get; private set; }

        /// <summary>Passes deltaTime of game time, then runs Start on new active scripts and resumes the
        /// coroutines whose wait is over. True while anything but a timed wait is left.</summary>
        public static bool Frame(float deltaTime) {
            time += deltaTime;
            ++_frame;
            foreach (GameObject go in GameObject.all.ToArray()) {
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray()) {
                    if (!mb.started && mb.enabled && go.activeInHierarchy) {
                        mb.started = true;
                        call(mb, method(mb, "Start", 0), null);
                    }
                }
            }
            foreach (Routine r in _routines.ToArray()) {
                object wait = r.body.Current;
                if (r.owner.gameObject.destroyed) {
                    _routines.Remove(r);
                } else if (wait is WaitForSeconds ? time >= r.until : wait is WWW www ? www.isDone : _frame > r.frame) {
                    step(r);
                }
            }
            return _routines.Any(r => !(r.body.Current is WaitForSeconds))
                || GameObject.all.Any(go => go.activeInHierarchy && go.components.OfType<MonoBehaviour>().Any(mb => !mb.started && mb.enabled));
        }

        /// <summary>Runs frames until only timed waits are left.</summary>
        public static void Settle() {
            for (int i = 0; i < 10000 && Frame(0f); ++i) {
                System.Threading.Thread.Sleep(1);
            }
        }

        internal static void startCoroutine(MonoBehaviour owner, IEnumerator body) {
            Routine r = new Routine { owner = owner, body = body };
            _routines.Add(r);
            step(r);
        }

        private static void step(Routine r) {
            try {
                if (r.body.MoveNext()) {
                    r.frame = _frame;
                    r.until = time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0f);
                    return;
                }
            } catch (Exception e) {
                Debug.Log(e);
            }
            _routines.Remove(r);
        }

        internal static MethodInfo method(object target, string name, int parameters) {
            for (Type t = target.GetType(); null != t; t = t.BaseType) {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
                if (null != m) {
                    return m;
                }
            }
            return null;
        }

        /// <summary>As Unity does, an exception in a script is logged and the frame goes on.</summary>
        internal static void call(object target, MethodInfo m, object[] args) {
            try {
                m?.Invoke(target, args);
            } catch (TargetInvocationException e) {
                Debug.Log(e.InnerException);
            }
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Camera : Behaviour { }

    public class Texture : Object {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture {
        public Texture2D(int width, int height) {
            this.width = width;
            this.height = height;
        }

        /// <summary>Reads a PNG's size from its header; false for anything else.</summary>
        public bool LoadImage(byte[] data) {
            // Only the size in a PNG header is read, and no pixels are loaded; JPG data, which
            // Unity decodes, gives false.
            if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') {
                return false;
            }
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }
    }

    public class TextAsset : Object {
        public string text { get; internal set; }
    }

    public class Animation : Behaviour {
        /// <summary>
        /// Only logs; Unity plays the animation.
        /// </summary>
        public void Play() {
            Debug.Log("Animation.Play " + name);
        }
    }

    public class ParticleSystem : Component {
        public bool playOnAwake = true;

        /// <summary>
        /// Only logs; Unity plays the particle system.
        /// </summary>
        public void Play() {
            Debug.Log("ParticleSystem.Play " + name);
        }
    }

    public class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }
    }

    public static class Application {
        public static string temporaryCachePath { get { return Path.GetTempPath(); } }
        public static string persistentDataPath { get { return Path.Combine(AppContext.BaseDirectory, "Documents"); } }
        public static string loadedLevelName { get; private set; } = string.Empty;

        /// <summary>
        /// Only records and logs the name; Unity loads the scene and destroys the objects of the
        /// current one.
        /// </summary>
        public static void LoadLevel(string name) {
            loadedLevelName = name;
            Debug.Log("LoadLevel " + name);
        }
    }

    public static class Resources {
        /// <summary>Resources/path.prefab (one component type a line) as a prefab, or Resources/path.xml
        /// as a TextAsset; null when neither is there.</summary>
        public static Object Load(string path) {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".prefab")) {
                return new Prefab { name = Path.GetFileName(path), types = File.ReadAllLines(file + ".prefab").Where(l => l.Length > 0).ToArray() };
            }
            if (File.Exists(file + ".xml")) {
                return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ".xml") };
            }
            return null;
        }
    }

    public class WWWForm {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }
    }

    /// <summary>A real HTTP POST; a non-2xx answer sets error and keeps its body in text.</summary>
    public class WWW {
        private static readonly HttpClient _client = new HttpClient();
        private readonly System.Threading.Tasks.Task _task;

        public bool isDone { get { return _task.IsCompleted; } }
        public string text { get; private set; } = string.Empty;
        public string error { get; private set; }

        public WWW(string url, WWWForm form) {
            _task = send(url, form);
        }

        private async System.Threading.Tasks.Task send(string url, WWWForm form) {
            try {
                HttpResponseMessage res = await _client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                text = await res.Content.ReadAsStringAsync();
                error = res.IsSuccessStatusCode ? null : (int)res.StatusCode + " " + res.ReasonPhrase;
            } catch (Exception e) {
                error = e.Message;
            }
        }
    }
}
