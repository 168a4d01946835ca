// Stand-in for the Unity 4 engine (the host): the player loop - scene objects, Awake/Start/Update/OnGUI
// messages to enabled behaviours of active objects (private handlers included), coroutines, deferred Destroy,
// Instantiate and level loading. Internal; the host's side of it is the Host class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the imitated player loop over static state: the scene list, live coroutines, a queue of
    /// timed destroys, a cache of message methods and an optional list that holds back Awake for
    /// new components. Created awakens a new component at once, or, while Batch runs, after the
    /// batch has built everything. Each Tick advances time and input, sends Start and then Update,
    /// resumes coroutines, ticks frame-driven components, runs the OnGUI pass, carries out due
    /// destroys and then any pending level load. Clone copies a hierarchy, remaps references into
    /// the copy and only then awakens it.
    /// </summary>
    internal static class Engine
    {
        private static readonly List<GameObject> scene = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Dictionary<Object, float> destroyQueue = new Dictionary<Object, float>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static List<Component> deferredAwake;
        internal static bool buildingAsset;
        internal static string pendingLevel;
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        internal static void Reset()
        {
            foreach (GameObject go in scene.ToArray())
                go.destroyed = true;
            scene.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            deferredAwake = null;
            pendingLevel = null;
            scenes.Clear();
        }

        internal static void Register(GameObject go)
        {
            if (!go.isAsset)
                scene.Add(go);
        }

        internal static List<GameObject> SceneObjects()
        {
            return scene.FindAll(go => !go.destroyed);
        }

        internal static Component Attach(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = go;
            go.components.Add(c);
            return c;
        }

        internal static void Created(Component c)
        {
            if (c.gameObject.isAsset)
                return;
            if (deferredAwake != null)
                deferredAwake.Add(c);
            else
                Awaken(c);
        }

        private static void Awaken(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null && c.gameObject.activeInHierarchy)
                Invoke(c, "Awake", null); // a built-in component's own start: playOnAwake, playAutomatically
            if (mb == null || mb.awoken || mb.destroyed || !mb.gameObject.activeInHierarchy)
                return;
            mb.awoken = true;
            Invoke(mb, "Awake", null);
        }

        // Objects created inside a batch (a scene being built, a prefab being instantiated) get Awake together at its end.
        internal static void Batch(Action build)
        {
            List<Component> outer = deferredAwake;
            List<Component> created = new List<Component>();
            deferredAwake = created;
            try
            {
                build();
            }
            finally
            {
                deferredAwake = outer;
            }
            foreach (Component c in created)
                Created(c);
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool nowActive = go.activeInHierarchy;
            if (nowActive == wasActive || go.isAsset)
                return;
            foreach (MonoBehaviour mb in go.GetComponentsInChildrenAll<MonoBehaviour>())
            {
                if (!mb.gameObject.activeInHierarchy && nowActive)
                    continue;
                // On activation this stub only sends Awake to behaviours not yet awoken, while
                // Unity also sends OnEnable to each enabled behaviour.
                if (nowActive)
                {
                    if (!mb.awoken)
                        Awaken(mb);
                }
                else if (mb.awoken)
                {
                    if (mb.enabled)
                        Invoke(mb, "OnDisable", null);
                    StopCoroutines(mb, null);
                }
            }
        }

        internal static T[] GetComponentsInChildrenAll<T>(this GameObject go) where T : Component
        {
            List<T> found = new List<T>();
            Collect(go, found);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, List<T> found) where T : Component
        {
            foreach (Component c in go.components)
                if (c is T && !c.destroyed)
                    found.Add((T)c);
            foreach (Transform child in go.transform.children.ToArray())
                Collect(child.gameObject, found);
        }

        internal static GameObject Find(string name)
        {
            // A path: from a root object when it starts with '/', else from any object.
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject go in scene)
                {
                    if (go.destroyed || (name.StartsWith("/") && go.transform.parent != null) || go.name != rootName)
                        continue;
                    Transform t = slash < 0 ? go.transform : go.transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy)
                        return t.gameObject;
                }
                return null;
            }
            foreach (GameObject go in scene)
                if (go.name == name && go.activeInHierarchy)
                    return go;
            return null;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            MethodInfo m;
            if (methods.TryGetValue(key, out m))
                return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (candidate.Name == name && candidate.GetParameters().Length <= 1 && (m == null || candidate.GetParameters().Length == 0))
                        m = candidate;
            methods[key] = m;
            return m;
        }

        // Calls a message by name; its IEnumerator result runs as a coroutine. An exception is logged and the loop goes on, as in Unity.
        internal static void Invoke(Component target, string name, object arg)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m == null)
                return;
            object result;
            try
            {
                result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return;
            }
            IEnumerator routine = result as IEnumerator;
            if (routine != null && target is MonoBehaviour)
                StartCoroutine((MonoBehaviour)target, routine, name);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine co = new Coroutine(owner, routine, name);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        /// <summary>
        /// Matches any method name that starts with the given one, while Unity's StopCoroutine with
        /// a string stops only coroutines started under exactly that name.
        /// </summary>
        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine co in coroutines)
                if (co.owner == owner && (name == null || (co.methodName != null && co.methodName.StartsWith(name, StringComparison.Ordinal))))
                    co.done = true;
        }

        private static void Advance(Coroutine co)
        {
            co.waitFor = null;
            co.resumeAt = float.NegativeInfinity;
            co.lastFrame = Time.frameCount;
            while (co.stack.Count > 0 && !co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    break;
                }
                if (!more)
                {
                    co.stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator)
                {
                    co.stack.Push((IEnumerator)current);
                    continue;
                }
                if (current is WaitForSeconds)
                    co.resumeAt = Time.time + ((WaitForSeconds)current).seconds;
                else if (current is Coroutine)
                    co.waitFor = (Coroutine)current;
                return;
            }
            co.done = true;
        }

        private static void StepCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || co.lastFrame == Time.frameCount)
                    continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    co.done = true;
                    continue;
                }
                if ((co.waitFor != null && !co.waitFor.done) || Time.time < co.resumeAt)
                    continue;
                Advance(co);
            }
            coroutines.RemoveAll(co => co.done);
        }

        internal static void ScheduleDestroy(Object obj, float at)
        {
            float existing;
            if (!destroyQueue.TryGetValue(obj, out existing) || at < existing)
                destroyQueue[obj] = at;
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed)
                return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform.children.ToArray())
                    DestroyNow(child.gameObject);
                // Only OnDestroy is sent in this stub, while Unity first sends OnDisable to
                // enabled behaviours.
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
                        Invoke(c, "OnDestroy", null);
                foreach (Component c in go.components)
                    c.destroyed = true;
                go.destroyed = true;
                if (go.transform.parent != null)
                    go.transform.parent.children.Remove(go.transform);
                scene.Remove(go);
                return;
            }
            Component comp = obj as Component;
            if (comp != null)
            {
                // Destroying a Transform is ignored silently in this stub, while Unity refuses it
                // and logs an error.
                if (comp is Transform)
                    return;
                if (comp is MonoBehaviour && ((MonoBehaviour)comp).awoken)
                    Invoke(comp, "OnDestroy", null);
                comp.destroyed = true;
                comp.gameObject.components.Remove(comp);
                return;
            }
            obj.destroyed = true;
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                Object copy = original is Material ? new Material((Material)original) : original.ShallowCopy();
                copy.destroyed = false;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> created = new List<Component>();
            bool asset = buildingAsset;
            buildingAsset = false;
            GameObject clone = CloneHierarchy(source, null, map, created);
            buildingAsset = asset;
            clone.name = source.name + "(Clone)";
            if (position.HasValue)
            {
                clone.transform.position = position.Value;
                clone.transform.rotation = rotation.Value;
            }
            foreach (Component c in created)
                Remap(c, map);
            foreach (Component c in created)
                Created(c);
            return map[original];
        }

        private static GameObject CloneHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> created)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            if (!source.activeSelf)
                go.SetActive(false);
            go.transform.SetParent(parent, false);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                    continue;
                Component copy = (Component)c.ShallowCopy();
                copy.owner = go;
                copy.CloneReset();
                MonoBehaviour mb = copy as MonoBehaviour;
                if (mb != null)
                {
                    mb.awoken = false;
                    mb.started = false;
                }
                go.components.Add(copy);
                map[c] = copy;
                created.Add(copy);
            }
            foreach (Transform child in source.transform.children)
                CloneHierarchy(child.gameObject, go.transform, map, created);
            return go;
        }

        // Script fields that point into the copied hierarchy point into the copy, as in Unity.
        private static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    Object o = value as Object;
                    Object mapped;
                    if (!ReferenceEquals(o, null) && map.TryGetValue(o, out mapped))
                        f.SetValue(c, mapped);
                    Array array = value as Array;
                    if (array != null && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            Object element = copy.GetValue(i) as Object;
                            if (!ReferenceEquals(element, null) && map.TryGetValue(element, out mapped))
                                copy.SetValue(mapped, i);
                        }
                        f.SetValue(c, copy);
                    }
                }
            }
        }

        /// <summary>
        /// Unity also sends OnLevelWasLoaded once the new scene is built, and this stub sends no
        /// such message.
        /// </summary>
        internal static void LoadLevelNow(string name)
        {
            pendingLevel = null;
            foreach (GameObject go in scene.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.dontDestroyOnLoad)
                    DestroyNow(go);
            Application.loadedLevelNameValue = name;
            Action build;
            if (scenes.TryGetValue(name, out build))
                Batch(build);
        }

        /// <summary>
        /// No FixedUpdate or LateUpdate is sent in this loop, unlike Unity's frame.
        /// </summary>
        internal static void Tick(float deltaTime)
        {
            Time.Advance(deltaTime);
            Input.BeginFrame();
            List<MonoBehaviour> live = Behaviours();
            foreach (MonoBehaviour mb in live)
            {
                if (!mb.started && Runs(mb))
                {
                    mb.started = true;
                    Invoke(mb, "Start", null);
                }
            }
            // as Unity's update list: a behaviour enabled during this loop gets its first Update next frame
            foreach (MonoBehaviour mb in live.FindAll(Runs))
                if (Runs(mb) && mb.started)
                    Invoke(mb, "Update", null);
            StepCoroutines();
            foreach (GameObject go in scene.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is IFrameDriven)
                            ((IFrameDriven)c).Tick(Time.deltaTime);
            // OnGUI goes once per behaviour per frame in this stub, while Unity calls it once per
            // GUI event, several times a frame.
            GUI.BeginPass();
            foreach (MonoBehaviour mb in Behaviours())
                if (Runs(mb) && mb.started)
                    Invoke(mb, "OnGUI", null);
            GUI.EndPass();
            List<Object> due = new List<Object>();
            foreach (KeyValuePair<Object, float> entry in destroyQueue)
                if (entry.Value <= Time.time)
                    due.Add(entry.Key);
            foreach (Object obj in due)
            {
                destroyQueue.Remove(obj);
                DestroyNow(obj);
            }
            if (pendingLevel != null)
                LoadLevelNow(pendingLevel);
        }

        private static bool Runs(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && mb.awoken && mb.gameObject.activeInHierarchy;
        }

        private static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject go in scene.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour)
                            found.Add((MonoBehaviour)c);
            return found;
        }
    }

    // Engine components that advance with the frames (sounds and animations).
    internal interface IFrameDriven
    {
        void Tick(float deltaTime);
    }
}
