// Stand-in for the Unity engine: the frame loop a host drives, with Time, Input, Application and
// Resources; written from what the scripts call; not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Not a Unity type: what the host calls in place of the engine's player loop. Build the scene
    /// (new GameObject, AddComponent, public fields), then StartScene, then Step once a frame.
    /// </summary>
    public static class FrameLoop
    {
        private class Invocation
        {
            public MonoBehaviour target;
            public string methodName;
            public float time;
        }

        internal static bool sceneStarted;
        private static readonly List<GameObject> toDestroy = new List<GameObject>();
        private static readonly List<Invocation> invocations = new List<Invocation>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Empties the scene, the clock and the input, ready for a new scene to be built.
        /// </summary>
        public static void NewScene()
        {
            GameObject.scene.Clear();
            toDestroy.Clear();
            invocations.Clear();
            Input.axes.Clear();
            sceneStarted = false;
            Time.time = 0;
            Time.deltaTime = 0;
        }

        /// <summary>
        /// Awake on every active component, then Start on the enabled ones.
        /// </summary>
        public static void StartScene()
        {
            sceneStarted = true;
            foreach (GameObject obj in GameObject.scene.ToArray())
            {
                if (obj.transform.parent == null)
                {
                    obj.awakeTree();
                }
            }
            startDue();
        }

        /// <summary>
        /// One frame: Start where due, Update, the Invokes that are due, then pending Destroys.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            startDue();
            foreach (MonoBehaviour behaviour in running())
            {
                if (behaviour.started)
                {
                    send(behaviour, "Update", null);
                }
            }
            foreach (Invocation due in invocations.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
            {
                invocations.Remove(due);
                send(due.target, due.methodName, null);
            }
            foreach (GameObject obj in toDestroy)
            {
                obj.transform.parent?.children.Remove(obj.transform);
                forget(obj);
            }
            toDestroy.Clear();
        }

        internal static void destroyAtEndOfFrame(GameObject obj)
        {
            toDestroy.Add(obj);
        }

        internal static void invokeLater(MonoBehaviour target, string methodName, float time)
        {
            invocations.Add(new Invocation { target = target, methodName = methodName, time = Time.time + time });
        }

        /// <summary>
        /// Calls a message found by name, private ones included; as in Unity, an exception it throws
        /// is written to standard error and the frame goes on.
        /// </summary>
        internal static void send(MonoBehaviour behaviour, string methodName, object value)
        {
            MethodInfo method;
            if (!methods.TryGetValue((behaviour.GetType(), methodName), out method))
            {
                for (Type type = behaviour.GetType(); type != null && method == null; type = type.BaseType)
                {
                    method = Array.Find(type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), m => m.Name == methodName && m.GetParameters().Length <= 1);
                }
                methods[(behaviour.GetType(), methodName)] = method;
            }
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        private static void startDue()
        {
            foreach (MonoBehaviour behaviour in running())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    send(behaviour, "Start", null);
                }
            }
        }

        /// <summary>
        /// The enabled, awoken MonoBehaviours of the objects active in the hierarchy.
        /// </summary>
        private static List<MonoBehaviour> running()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject obj in GameObject.scene.ToArray())
            {
                if (obj.activeInHierarchy)
                {
                    found.AddRange(obj.GetComponents<MonoBehaviour>().Where(b => b.enabled && b.awoken));
                }
            }
            return found;
        }

        private static void forget(GameObject obj)
        {
            GameObject.scene.Remove(obj);
            invocations.RemoveAll(i => i.target.gameObject == obj);
            foreach (Transform child in obj.transform.children)
            {
                forget(child.gameObject);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxisRaw(string axisName)
        {
            axes.TryGetValue(axisName, out float value);
            return value;
        }

        /// <summary>
        /// Not a Unity member: the host holds an axis, as a key or stick would.
        /// </summary>
        public static void SetAxisRaw(string axisName, float value)
        {
            axes[axisName] = value;
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Reads Assets/Resources/path.png under the working folder (the Unity editor's project
        /// root); a Sprite named after the file, or null when there is no such file.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) != typeof(Sprite) || !File.Exists(Path.Combine("Assets", "Resources", path + ".png")))
            {
                return null;
            }
            Sprite sprite = new Sprite();
            sprite.name = Path.GetFileName(path);
            return sprite as T;
        }

        /// <summary>
        /// Every loaded object of that type, inactive ones included.
        /// </summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            return GameObject.scene.OfType<T>().ToArray();
        }
    }
}
