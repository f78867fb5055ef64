// Stand-in for the Unity engine, not the engine itself: plain .NET versions of the UnityEngine
// objects, components, lifecycle, scene loading, resources and JSON that the game's scripts call,
// with a frame step that the host drives. It draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>A deep copy of the object, its children and their components, with references
        /// into the copied tree pointed at the copies.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent = null)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, map);
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object to)) f.SetValue(c, to);
            copy.transform.SetParent(parent);
            Engine.Wake(copy);
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject Copy(GameObject g, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(g.name) { tag = g.tag, active = g.active };
            map[g] = copy;
            map[g.transform] = copy.transform;
            copy.transform.position = g.transform.position;
            copy.transform.rotation = g.transform.rotation;
            foreach (Component c in g.components.Skip(1))
            {
                Component k = c.Clone();
                k.go = copy;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in g.transform.children)
                Copy(child.gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }

        /// <summary>Acts at once. A GameObject goes with its children; null is ignored.</summary>
        public static void Destroy(Object o)
        {
            if (!o) return;
            // Destruction takes effect at once here, while Unity destroys the object at the end of
            // the current frame.
            o.destroyed = true;
            if (o is Component c) { c.go.components.Remove(c); return; }
            var g = (GameObject)o;
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            else Engine.roots.Remove(g);
            foreach (GameObject x in Engine.Tree(g, false))
            {
                x.destroyed = true;
                foreach (Component k in x.components) k.destroyed = true;
            }
        }

        /// <summary>The root object of o survives SceneManager.LoadScene.</summary>
        public static void DontDestroyOnLoad(Object o)
        {
            (o as GameObject ?? ((Component)o).go).root.keep = true;
        }

        public static T FindObjectOfType<T>() => Engine.All().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal bool active = true, keep;
        internal List<Component> components = new List<Component>();
        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws for a tag that is not defined
        /// in the project.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            components.Add(new Transform { go = this });
            Engine.roots.Add(this);
        }

        public Transform transform => (Transform)components[0];
        internal GameObject root => transform.parent == null ? this : transform.parent.go.root;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.go.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Engine.Wake(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { go = this };
            components.Add(c);
            Engine.Wake(this);
            return c;
        }

        public void SendMessage(string methodName)
        {
            // Only a parameterless method of that name is called, and a missing receiver passes
            // silently here, while Unity's default options report an error.
            foreach (Component c in components.ToArray()) Engine.Call(c, methodName);
        }

        /// <summary>Active objects only, as in Unity.</summary>
        public static GameObject Find(string name) => Engine.All().FirstOrDefault(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.All().FirstOrDefault(g => g.tag == tag);
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public T GetComponent<T>() => go.GetComponent<T>();
        /// <summary>
        /// MemberwiseClone shares arrays and lists with the original, and Instantiate remaps only
        /// single Object fields. In Unity, a copy gets its own serialized arrays.
        /// </summary>
        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        /// <summary>
        /// Position is a plain field, so children do not move with their parent here, unlike
        /// Unity's transforms.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; private set; }
        internal List<Transform> children = new List<Transform>();

        /// <summary>A direct child by name.</summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.go.name == n);

        public void SetParent(Transform p)
        {
            if (parent != null) parent.children.Remove(this);
            else Engine.roots.Remove(go);
            parent = p;
            if (p != null) p.children.Add(this);
            else Engine.roots.Add(go);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.timers.Add((this, methodName, Time.time + time, repeatRate));

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    /// <summary>An object's public fields as JSON. A reference to an engine object is written as its
    /// instance ID, which stands for that object while the program runs; an unknown ID reads as
    /// null.</summary>
    public static class JsonUtility
    {
        static readonly List<Object> ids = new List<Object> { null };
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        static FieldInfo[] Fields(object o) => o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
        static bool IsObject(Type t) => typeof(Object).IsAssignableFrom(t);

        public static string ToJson(object obj)
        {
            var json = new JsonObject();
            foreach (FieldInfo f in Fields(obj)) json[f.Name] = Write(f.GetValue(obj), f.FieldType);
            return json.ToJsonString();
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonObject data = JsonNode.Parse(json).AsObject();
            foreach (FieldInfo f in Fields(objectToOverwrite))
                if (data.TryGetPropertyValue(f.Name, out JsonNode v)) f.SetValue(objectToOverwrite, Read(v, f.FieldType));
        }

        static JsonNode Write(object v, Type t)
        {
            if (IsObject(t))
            {
                var o = (Object)v;
                int id = ids.IndexOf(o);
                if (id < 0) { id = ids.Count; ids.Add(o); }
                return new JsonObject { ["instanceID"] = id };
            }
            if (t.IsArray && IsObject(t.GetElementType()))
                return new JsonArray(((Array)v).Cast<object>().Select(e => Write(e, t.GetElementType())).ToArray());
            return JsonSerializer.SerializeToNode(v, t, options);
        }

        static object Read(JsonNode v, Type t)
        {
            if (IsObject(t)) return ids.ElementAtOrDefault((int)v["instanceID"]);
            if (!t.IsArray || !IsObject(t.GetElementType())) return v.Deserialize(t, options);
            JsonArray a = v.AsArray();
            Array array = Array.CreateInstance(t.GetElementType(), a.Count);
            for (int i = 0; i < a.Count; i++) array.SetValue(Read(a[i], t.GetElementType()), i);
            return array;
        }
    }

    public static class Resources
    {
        /// <summary>The T components of the prefabs the host registered under that path.</summary>
        public static T[] LoadAll<T>(string path) =>
            Engine.resources.TryGetValue(path, out var list) ? list.Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray() : new T[0];
    }

    /// <summary>The engine's part that the host plays: scenes, prefabs and the frame step.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly Dictionary<string, List<GameObject>> resources = new Dictionary<string, List<GameObject>>();
        internal static readonly List<(MonoBehaviour b, string method, float next, float rate)> timers = new List<(MonoBehaviour, string, float, float)>();
        static readonly List<(MonoBehaviour b, IEnumerator e, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static bool building;

        /// <summary>Forgets every object, prefab, scene and timer.</summary>
        public static void Clear()
        {
            foreach (GameObject r in roots.ToArray()) Object.Destroy(r);
            resources.Clear(); timers.Clear(); routines.Clear(); scenes.Clear();
            Time.time = 0;
        }

        /// <summary>Scenes get their build numbers in the order they are added.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>Takes g out of the scene as a prefab, listed for Resources under path if given.</summary>
        public static GameObject Prefab(GameObject g, string path = null)
        {
            roots.Remove(g);
            if (path != null)
            {
                if (!resources.ContainsKey(path)) resources[path] = new List<GameObject>();
                resources[path].Add(g);
            }
            return g;
        }

        /// <summary>The active objects of the scene, parents before children.</summary>
        public static IEnumerable<GameObject> All() => roots.ToArray().SelectMany(r => Tree(r, true));

        internal static IEnumerable<GameObject> Tree(GameObject g, bool activeOnly)
        {
            if (activeOnly && !g.active) yield break;
            yield return g;
            foreach (Transform c in g.transform.children.ToArray())
                foreach (GameObject d in Tree(c.go, activeOnly)) yield return d;
        }

        internal static void Load(int index) => Load(scenes[index].name);

        internal static void Load(string name)
        {
            foreach (GameObject r in roots.ToArray()) if (!r.keep) Object.Destroy(r);
            building = true;
            try { scenes.First(s => s.name == name).build(); }
            finally { building = false; }
            foreach (GameObject r in roots.ToArray()) Wake(r);
        }

        /// <summary>Awake, once, for the behaviours of an active object in the scene.</summary>
        internal static void Wake(GameObject g)
        {
            if (building || !roots.Contains(g.root) || !g.activeInHierarchy) return;
            foreach (GameObject x in Tree(g, true))
                foreach (MonoBehaviour b in x.components.OfType<MonoBehaviour>().ToArray())
                    if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
        }

        internal static void Call(Component c, string method)
        {
            try { c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(c, null); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal static void Resume(MonoBehaviour b, IEnumerator e)
        {
            if (e.MoveNext()) routines.Add((b, e, Time.time + ((e.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        static bool Live(Component c) => c && c.go.activeInHierarchy;

        /// <summary>One frame: Start where due, Update, due InvokeRepeating calls and coroutines, then
        /// NavMeshAgents move toward their destinations. The frame's touches and button-up end.</summary>
        public static void Step()
        {
            Time.time += Time.deltaTime;
            Component[] live = All().SelectMany(g => g.components).ToArray();
            foreach (MonoBehaviour b in live.OfType<MonoBehaviour>())
                if (b.awoken && !b.started && Live(b)) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in live.OfType<MonoBehaviour>())
                if (b.started && Live(b)) Call(b, "Update");
            for (int i = 0; i < timers.Count; i++)
                if (Live(timers[i].b) && Time.time >= timers[i].next)
                {
                    timers[i] = (timers[i].b, timers[i].method, timers[i].next + timers[i].rate, timers[i].rate);
                    Call(timers[i].b, timers[i].method);
                }
            foreach (var r in routines.ToArray())
                if (Time.time >= r.at)
                {
                    routines.Remove(r);
                    if (r.b) Resume(r.b, r.e);
                }
            foreach (AI.NavMeshAgent a in live.OfType<AI.NavMeshAgent>()) if (a) a.Move();
            Input.touches.Clear();
            Input.mouseUp = false;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Destroys every root object not kept by DontDestroyOnLoad, then builds the scene.</summary>
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);
        /// <summary>
        /// The scene is replaced at once here, while Unity completes a LoadScene in the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);
    }
}
