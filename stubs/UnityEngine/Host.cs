// Stand-in for the Unity player loop: the start drives frames, scenes, prefabs and input through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1f / 30f;

        static readonly List<GameObject> _objects = new List<GameObject>();
        static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, float time)> _invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Object> _toDestroy = new List<Object>();
        static readonly List<AsyncOperation> _loads = new List<AsyncOperation>();
        static readonly Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<GameObject>> _prefabBuilders = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly HashSet<KeyCode> _pressed = new HashSet<KeyCode>();
        static List<GameObject> _built;

        public static int FrameCount { get; private set; }

        public static void RegisterScene(string name, Action build)
        {
            _scenes[name] = build;
        }

        public static void RegisterPrefab(string path, Func<GameObject> build)
        {
            _prefabBuilders[path] = build;
        }

        /// <summary>Fresh state: every object destroyed, settings cleared, time back to zero.</summary>
        public static void Reset()
        {
            foreach (GameObject go in _objects.ToList()) DestroyNow(go, true);
            _objects.Clear();
            _coroutines.Clear();
            _invokes.Clear();
            _toDestroy.Clear();
            _loads.Clear();
            _prefabs.Clear();
            _pressed.Clear();
            Input._down.Clear();
            PlayerPrefs.DeleteAll();
            Time._timeScale = 1f;
            Time._realtime = 0f;
            Random._random = new System.Random(1);
            FrameCount = 0;
        }

        public static void LoadScene(string name)
        {
            foreach (GameObject go in _objects.ToList())
                if (go.InScene && go.transform._parent == null && !go._dontDestroy) DestroyNow(go, true);
            Build(_scenes[name]);
            SceneManagement.SceneManager.Loaded(name);
        }

        static GameObject Build(Func<GameObject> build)
        {
            List<GameObject> outer = _built;
            _built = new List<GameObject>();
            GameObject result = build();
            if (result != null)
            {
                foreach (GameObject go in _built)
                    if (go.transform._parent == null) go._asset = true;
            }
            foreach (GameObject go in _built.ToList()) Fill(go, new HashSet<Type>());
            List<GameObject> built = _built;
            _built = outer;
            if (result == null)
            {
                foreach (GameObject go in built)
                    if (go.transform._parent == null) Wake(go);
            }
            return result;
        }

        static void Build(Action build)
        {
            Build(() => { build(); return null; });
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void PressKey(KeyCode key)
        {
            _pressed.Add(key);
        }

        public static void Frame()
        {
            FrameCount++;
            Time._realtime += FrameTime;
            Input._down.Clear();
            Input._down.UnionWith(_pressed);
            _pressed.Clear();

            foreach (AsyncOperation op in _loads.ToList())
            {
                if (op.progress >= 0.9f && op.allowSceneActivation)
                {
                    _loads.Remove(op);
                    LoadScene(op._scene);
                    op.progress = 1f;
                    op._done = true;
                }
                else if (FrameCount > op._frame)
                {
                    op.progress = 0.9f;
                }
            }

            List<Behaviour> pending;
            while ((pending = Live().Where(b => !b._started).ToList()).Count > 0)
            {
                foreach (Behaviour b in pending)
                {
                    if (b._started || !IsLive(b)) continue;
                    b._started = true;
                    Send(b, "Start");
                }
            }

            foreach (GameObject go in _objects.ToList())
            {
                // Unity moves rigidbodies in its fixed-step physics, with gravity and collisions.
                // Here a Rigidbody only adds velocity times deltaTime to the position once per
                // frame, before Update.
                Rigidbody body = go.GetComponent<Rigidbody>();
                if (body != null && go.InScene && go.activeInHierarchy)
                    go.transform.position = go.transform.position + body.velocity * Time.deltaTime;
            }

            foreach (Behaviour b in Live().ToList())
                if (IsLive(b) && b._started) Send(b, "Update");

            foreach (Coroutine c in _coroutines.ToList())
            {
                if (!_coroutines.Contains(c)) continue;
                if (!c._owner || !c._owner.gameObject.activeInHierarchy)
                {
                    _coroutines.Remove(c);
                    continue;
                }
                if (c._frame == FrameCount) continue;
                if (c._wait is WaitForSeconds)
                {
                    c._seconds -= Time.deltaTime;
                    if (c._seconds > 0f) continue;
                }
                else if (c._wait is AsyncOperation op && !op.isDone) continue;
                else if (c._wait is Coroutine inner && _coroutines.Contains(inner)) continue;
                Step(c);
            }

            for (int i = 0; i < _invokes.Count; i++)
            {
                var inv = _invokes[i];
                if (!inv.owner)
                {
                    _invokes.RemoveAt(i--);
                    continue;
                }
                inv.time -= Time.deltaTime;
                _invokes[i] = inv;
                if (inv.time <= 0f)
                {
                    _invokes.RemoveAt(i--);
                    Send(inv.owner, inv.method);
                }
            }

            foreach (Object o in _toDestroy.ToList()) DestroyNow(o, true);
            _toDestroy.Clear();
        }

        static bool IsLive(Behaviour b)
        {
            return !b._destroyed && b.enabled && b.gameObject.InScene && b.gameObject.activeInHierarchy;
        }

        static IEnumerable<Behaviour> Live()
        {
            foreach (GameObject go in _objects.ToList())
            {
                if (!go.InScene || !go.activeInHierarchy) continue;
                foreach (Component c in go._components.ToList())
                    if (c is Behaviour b && IsLive(b)) yield return b;
            }
        }

        internal static void Register(GameObject go)
        {
            _objects.Add(go);
            if (_built != null) _built.Add(go);
        }

        internal static void Wake(GameObject go)
        {
            if (_built != null || !go.InScene || !go.activeInHierarchy) return;
            foreach (Component c in go._components.ToList())
            {
                if (c._awoken || c._destroyed) continue;
                c._awoken = true;
                Send(c, "Awake");
            }
            foreach (Transform child in go.transform._children.ToList())
                Wake(child.gameObject);
        }

        internal static IEnumerable<T> Find<T>() where T : Object
        {
            foreach (GameObject go in _objects.ToList())
            {
                if (!go.InScene || !go.activeInHierarchy) continue;
                if (go is T g) yield return g;
                foreach (Component c in go._components.ToList())
                    if (c is T found && !c._destroyed) yield return found;
            }
        }

        /// <summary>Active scene objects in hierarchy order, for the start's screen print.</summary>
        public static IEnumerable<GameObject> ActiveObjects()
        {
            return _objects.Where(go => go.InScene && go.transform._parent == null).ToList()
                .SelectMany(Tree).Where(go => go.activeInHierarchy);
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform._children.ToList())
                foreach (GameObject d in Tree(child.gameObject)) yield return d;
        }

        public static string PathOf(GameObject go)
        {
            Transform parent = go.transform._parent;
            return parent == null ? go.name : PathOf(parent.gameObject) + "/" + go.name;
        }

        /// <summary>Calls a message on a component by reflection, whatever its access; false if it has none.</summary>
        public static bool Send(Component c, string method, params object[] args)
        {
            Type type = c.GetType();
            if (!_methods.TryGetValue((type, method), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method);
                _methods[(type, method)] = m;
            }
            if (m == null) return false;
            object[] pass = m.GetParameters().Length == 0 ? null : args;
            try
            {
                object result = m.Invoke(c, pass);
                if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
            return true;
        }

        /// <summary>As Unity does, a script's exception is logged and the frame goes on.</summary>
        public static void LogException(Exception e)
        {
            Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        public static void Broadcast(string method, params object[] args)
        {
            foreach (Behaviour b in Live().ToList())
                if (IsLive(b)) Send(b, method, args);
        }

        public static void Collide(GameObject a, GameObject b)
        {
            // Unity sends OnCollisionEnter from its physics step only when colliders touch. Here
            // both objects' components get it immediately whenever Collide is called, with no
            // collider involved.
            foreach (Component c in a._components.ToList()) Send(c, "OnCollisionEnter", new Collision(b));
            foreach (Component c in b._components.ToList()) Send(c, "OnCollisionEnter", new Collision(a));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { _owner = owner, _routine = routine };
            _coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            c._frame = FrameCount;
            bool more = false;
            try
            {
                more = c._routine.MoveNext();
            }
            catch (Exception e)
            {
                LogException(e);
            }
            if (!more)
            {
                _coroutines.Remove(c);
                return;
            }
            c._wait = c._routine.Current;
            if (c._wait is WaitForSeconds w) c._seconds = w._seconds;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time)
        {
            _invokes.Add((owner, method, time));
        }

        internal static AsyncOperation LoadSceneAsync(string name)
        {
            AsyncOperation op = new AsyncOperation { _scene = name, _frame = FrameCount };
            _loads.Add(op);
            return op;
        }

        internal static void DestroyLater(Object obj)
        {
            if (!_toDestroy.Contains(obj)) _toDestroy.Add(obj);
        }

        static void DestroyNow(Object obj, bool message)
        {
            if (obj._destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform._children.ToList()) DestroyNow(child.gameObject, message);
                foreach (Component c in go._components.ToList())
                {
                    if (message && c._awoken) Send(c, "OnDestroy");
                    c._destroyed = true;
                }
                go._destroyed = true;
                if (go.transform._parent != null) go.transform._parent._children.Remove(go.transform);
                _objects.Remove(go);
            }
            else if (obj is Component comp)
            {
                if (message && comp._awoken) Send(comp, "OnDestroy");
                comp._destroyed = true;
                comp.gameObject._components.Remove(comp);
            }
            else obj._destroyed = true;
            _coroutines.RemoveAll(c => c._owner._destroyed);
        }

        internal static GameObject Prefab(string path)
        {
            if (_prefabs.TryGetValue(path, out GameObject prefab)) return prefab;
            if (_prefabBuilders.TryGetValue(path, out Func<GameObject> build))
            {
                prefab = Build(build);
            }
            else
            {
                // Unity's Resources.Load gives null when nothing exists at a path. Here a path
                // with no registered builder still builds an inactive object named after the
                // path's last segment. The game's script of that name is attached when one exists.
                string name = path.Substring(path.LastIndexOf('/') + 1);
                Type type = ScriptType(name);
                prefab = Build(() =>
                {
                    GameObject go = new GameObject(name);
                    if (type != null) go.AddComponent(type);
                    return go;
                });
            }
            prefab._active = false;
            _prefabs[path] = prefab;
            return prefab;
        }

        /// <summary>The game's MonoBehaviour of that name, if it has one (asset names ignore case).</summary>
        public static Type ScriptType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a != typeof(Host).Assembly)
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase) && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract);
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t.Assembly != typeof(Host).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) yield return f;
        }

        /// <summary>Gives each unset serialized reference a blank child or asset named after the field.</summary>
        static void Fill(GameObject go, HashSet<Type> stack)
        {
            foreach (Component c in go._components.ToList())
            {
                foreach (FieldInfo f in SerializedFields(c.GetType()))
                {
                    Type ft = f.FieldType;
                    object value = f.GetValue(c);
                    // Unity leaves an unassigned serialized reference null. Here each null or
                    // destroyed GameObject, Transform or component field gets a new child named
                    // after the field, and a Sprite or AudioClip field gets a blank asset of that
                    // name.
                    if (value != null && !(value is Object o && o._destroyed)) continue;
                    if (ft.IsArray && typeof(Object).IsAssignableFrom(ft.GetElementType()))
                    {
                        f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    }
                    else if (ft == typeof(GameObject))
                    {
                        f.SetValue(c, Child(go, f.Name));
                    }
                    else if (ft == typeof(Transform) || ft == typeof(RectTransform))
                    {
                        f.SetValue(c, Child(go, f.Name).transform);
                    }
                    else if (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract && !stack.Contains(ft))
                    {
                        GameObject child = Child(go, f.Name);
                        f.SetValue(c, child.AddComponent(ft));
                        stack.Add(ft);
                        Fill(child, stack);
                        stack.Remove(ft);
                    }
                    else if (ft == typeof(Sprite) || ft == typeof(AudioClip))
                    {
                        Object asset = (Object)Activator.CreateInstance(ft, true);
                        asset.name = f.Name;
                        f.SetValue(c, asset);
                    }
                }
            }
        }

        public static GameObject Child(GameObject parent, string name)
        {
            GameObject child = new GameObject(name);
            child.transform.SetParent(parent.transform, false);
            return child;
        }

        internal static T Clone<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<GameObject> outer = _built;
            _built = new List<GameObject>();
            GameObject copy = CloneTree(source, map);
            _built = outer;
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            copy.transform.SetParent(parent, false);
            copy._active = source._active;
            Wake(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            // Unity names a clone after its source with (Clone) appended, but this copy keeps the
            // source name unchanged, on the root and on every child.
            GameObject copy = new GameObject(source.name);
            copy._active = source._active;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source._components)
            {
                if (c is Transform || c._destroyed) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc._gameObject = copy;
                cc.name = c.name;
                copy._components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform._children)
                CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Transform) return;
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Host).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }

    /// <summary>
    /// Unity's Collision also carries contacts, the collider and the relative velocity, but this
    /// one holds only the other game object.
    /// </summary>
    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; private set; }
    }
}
