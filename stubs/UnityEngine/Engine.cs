// Stand-in for the Unity engine: the frame loop that calls the scripts, and the engine's global state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// What the engine does each frame. The host makes the objects, sets their fields, then calls
    /// Frame; Reset clears everything between runs.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Object> doomed = new List<Object>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static double now;
        internal static float delta;
        static int frame;
        internal static int? levelToLoad;

        /// <summary>Runs one frame of the given length.</summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            frame++;
            now += deltaTime;
            delta = deltaTime;
            // Awake is sent here, at the start of the frame after a component is added or its
            // object turns active, whereas Unity sends it inside AddComponent or Instantiate when
            // the object is active.
            foreach (var c in components.OfType<MonoBehaviour>().ToList())
                if (!c.awoken && !c.destroyed && c.gameObject.activeInHierarchy)
                {
                    c.awoken = true;
                    Send(c, "Awake");
                }
            foreach (var c in Live())
                if (!c.started && Runs(c))
                {
                    c.started = true;
                    Send(c, "Start");
                }
            // FixedUpdate runs exactly once per frame whatever deltaTime is, unlike Unity, which
            // runs it zero or more times on a fixed timestep.
            Call("FixedUpdate");
            Triggers();
            Call("Update");
            foreach (var c in routines.ToList())
                if (routines.Contains(c) && (c.frame < frame && now >= c.resumeAt - 1e-5 || !c.owner.gameObject.activeInHierarchy))
                    Step(c);
            Call("LateUpdate");
            Call("OnAnimatorIK");
            GUILayout.drawn.Clear();
            Call("OnGUI");
            Flush();
            Input.touches = null;
        }

        public static void Frames(int count, float deltaTime = 0.02f)
        {
            for (int i = 0; i < count; i++) Frame(deltaTime);
        }

        /// <summary>Clears the scene, time, saved keys, touches and settings, and the scripts' static fields.</summary>
        public static void Reset()
        {
            objects.Clear();
            components.Clear();
            routines.Clear();
            doomed.Clear();
            contacts.Clear();
            now = delta = frame = 0;
            levelToLoad = null;
            PlayerPrefs.keys.Clear();
            Input.touches = null;
            Screen.SetResolution(1920, 1080, true);
            RenderSettings.fog = false;
            RenderSettings.fogStartDistance = 0;
            RenderSettings.fogEndDistance = 300;
            QualitySettings.masterTextureLimit = 0;
            Application.quitRequested = false;
            Application.loadedLevel = 0;
            GUILayout.drawn.Clear();
            Random.source = new System.Random(1);
            foreach (var type in AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetReferencedAssemblies().Any(n => n.Name == "UnityEngine")).SelectMany(a => a.GetTypes()))
                if (type.IsSubclassOf(typeof(MonoBehaviour)))
                {
                    foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                    type.TypeInitializer?.Invoke(null, null);
                }
        }

        static bool Runs(MonoBehaviour c) => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy;
        static bool Called(MonoBehaviour c) => c.started && Runs(c);
        /// <summary>The enabled colliders of active objects.</summary>
        internal static List<Collider> Boxes() => components.OfType<Collider>().Where(c => c.enabled && !c.destroyed && c.gameObject.activeInHierarchy).ToList();
        static List<MonoBehaviour> Live() => components.OfType<MonoBehaviour>().Where(c => c.awoken).ToList();

        static void Call(string message)
        {
            foreach (var c in Live())
                if (Called(c)) Send(c, message);
        }

        static void Send(MonoBehaviour target, string message, Collider other = null)
        {
            var type = target.GetType();
            if (!messages.TryGetValue((type, message), out var method))
            {
                for (var t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == message).OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
                messages[(type, message)] = method;
            }
            if (method == null) return;
            var args = method.GetParameters().Length == 0 ? null : new object[] { method.GetParameters()[0].ParameterType == typeof(int) ? 0 : other };
            method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static void Step(Coroutine c)
        {
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy || !c.routine.MoveNext())
            {
                routines.Remove(c);
                return;
            }
            c.frame = frame;
            // Only WaitForSeconds delays the routine; any other yielded value, a nested coroutine
            // included, resumes it on the next frame, whereas Unity waits for a yielded coroutine
            // to finish.
            c.resumeAt = now + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
        }

        /// <summary>Sends OnTriggerEnter and OnTriggerExit to both objects of a pair of boxes, one of them a trigger, that start or stop overlapping.</summary>
        static void Triggers()
        {
            var boxes = Boxes();
            var touching = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].Overlaps(boxes[j]))
                        touching.Add((boxes[i], boxes[j]));
            foreach (var (a, b) in touching.Except(contacts).ToList()) Contact(a, b, "OnTriggerEnter");
            foreach (var (a, b) in contacts.Except(touching).ToList())
                if (!a.destroyed && !b.destroyed) Contact(a, b, "OnTriggerExit");
            contacts = touching;
        }

        static void Contact(Collider a, Collider b, string message)
        {
            foreach (var c in a.gameObject.components.OfType<MonoBehaviour>().Where(Called).ToList()) Send(c, message, b);
            foreach (var c in b.gameObject.components.OfType<MonoBehaviour>().Where(Called).ToList()) Send(c, message, a);
        }

        /// <summary>Pending destroys, then a pending level load: every root object not kept is destroyed.</summary>
        static void Flush()
        {
            foreach (var o in doomed.ToList()) Remove(o);
            doomed.Clear();
            if (levelToLoad is int level)
            {
                foreach (var o in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Remove(o);
                Application.loadedLevel = level;
                levelToLoad = null;
            }
        }

        static void Remove(Object o)
        {
            if (o is Component part && !(part is Transform))
            {
                part.destroyed = true;
                part.gameObject.components.Remove(part);
                components.Remove(part);
            }
            else if ((o as GameObject ?? (o as Component)?.gameObject) is GameObject go && !go.destroyed)
            {
                foreach (var child in go.transform.children.ToList()) Remove(child.gameObject);
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                foreach (var c in go.components) { c.destroyed = true; components.Remove(c); }
                objects.Remove(go);
                routines.RemoveAll(r => r.owner.gameObject == go);
            }
        }
    }

    public static class Time
    {
        public static float time => (float)Engine.now;
        public static float deltaTime => Engine.delta;
        /// <summary>
        /// This is engine time, not wall-clock time as in Unity, so it does not advance between
        /// frames.
        /// </summary>
        public static float realtimeSinceStartup => (float)Engine.now;
    }

    public struct Resolution
    {
        public int width, height;
    }

    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
        public static bool fullScreen { get; set; }
        public static Resolution currentResolution => new Resolution { width = width, height = height };

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }
    }

    /// <summary>
    /// Only int keys, held in memory and cleared by Engine.Reset; Unity also stores floats and
    /// strings and keeps them on disk between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> keys = new Dictionary<string, int>();
        /// <summary>0 for a missing key.</summary>
        public static int GetInt(string key) => keys.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => keys[key] = value;
        public static bool HasKey(string key) => keys.ContainsKey(key);
        public static void DeleteKey(string key) => keys.Remove(key);
        public static void DeleteAll() => keys.Clear();
    }

    public static class Application
    {
        /// <summary>Set once a script asked the engine to quit.</summary>
        public static bool quitRequested;
        public static int loadedLevel;

        /// <summary>
        /// Only sets the flag; Unity closes the player here.
        /// </summary>
        public static void Quit() => quitRequested = true;
        /// <summary>At the end of the frame, every root object not kept by DontDestroyOnLoad is destroyed; no scene is loaded.</summary>
        public static void LoadLevel(int index) => Engine.levelToLoad = index;
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static float fogStartDistance;
        public static float fogEndDistance;
    }

    public static class QualitySettings
    {
        public static int masterTextureLimit;
    }

    public static class GUILayout
    {
        /// <summary>The labels drawn in this frame's OnGUI.</summary>
        public static readonly List<string> drawn = new List<string>();
        /// <summary>
        /// Records the text instead of drawing it; Engine.Frame clears the list before each OnGUI
        /// pass.
        /// </summary>
        public static void Label(string text) => drawn.Add(text);
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Touch(TouchPhase phase, float x, float y) { this.phase = phase; position = new Vector2(x, y); }
    }

    public static class Input
    {
        static Touch[] current = new Touch[0];
        /// <summary>The host sets the touches of the next frame; they are cleared after it.</summary>
        public static Touch[] touches { get => current; set => current = value ?? new Touch[0]; }
        public static int touchCount => current.Length;
        public static Touch GetTouch(int index) => current[index];
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

        /// <summary>The nearest box hit within the distance; a box the ray starts inside is ignored.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            var d = direction.normalized;
            // Each box is treated as aligned with the world axes around its transform's position,
            // so its rotation is ignored, unlike Unity's box colliders.
            foreach (var box in Engine.Boxes())
            {
                Vector3 centre = box.transform.position, half = box.Size() / 2;
                float enter = 0, leave = float.MaxValue;
                bool inside = true;
                for (int axis = 0; axis < 3; axis++)
                {
                    float o = Get(origin, axis), dir = Get(d, axis), min = Get(centre, axis) - Get(half, axis), max = Get(centre, axis) + Get(half, axis);
                    inside &= o > min && o < max;
                    if (Math.Abs(dir) < 1e-9) { if (o < min || o > max) leave = -1; continue; }
                    float t1 = (min - o) / dir, t2 = (max - o) / dir;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    leave = Math.Min(leave, Math.Max(t1, t2));
                }
                if (!inside && enter <= leave && enter <= maxDistance && (hitInfo.collider == null || enter < hitInfo.distance))
                    hitInfo = new RaycastHit { distance = enter, collider = box };
            }
            return hitInfo.collider != null;
        }

        static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
    }
}
