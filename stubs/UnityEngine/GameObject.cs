// Stand-in for the Unity engine: GameObject, written from what the scripts call; not Unity's code.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        /// <summary>
        /// Every object of the loaded scene, active or not, in the order of creation.
        /// </summary>
        internal static readonly List<GameObject> scene = new List<GameObject>();

        private readonly List<Component> components = new List<Component>();
        private bool m_Active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            attach(transform);
            scene.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf
        {
            get { return m_Active; }
        }

        /// <summary>
        /// An object under an inactive parent is inactive in the hierarchy.
        /// </summary>
        public bool activeInHierarchy
        {
            get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            m_Active = value;
            awakeTree();
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T match)
                {
                    found.Add(match);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Depth first, this object included; only components of active objects are returned.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default;
            }
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
            {
                found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        /// <summary>
        /// Once the scene has started, a component added to an active object gets Awake at once.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            attach(component);
            awakeTree();
            return component;
        }

        /// <summary>
        /// Calls the named method, private ones included, on every MonoBehaviour of this object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                FrameLoop.send(behaviour, methodName, value);
            }
        }

        /// <summary>
        /// Only objects active in the hierarchy are found.
        /// </summary>
        public static GameObject Find(string name)
        {
            return scene.Find(found => found.name == name && found.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return scene.FindAll(found => found.tag == tag && found.activeInHierarchy).ToArray();
        }

        private void attach(Component component)
        {
            component.m_GameObject = this;
            components.Add(component);
        }

        /// <summary>
        /// Awake on each MonoBehaviour of this active object and its active children that has not
        /// had it yet; nothing before the scene has started.
        /// </summary>
        internal void awakeTree()
        {
            if (!FrameLoop.sceneStarted || !activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    FrameLoop.send(behaviour, "Awake", null);
                }
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.awakeTree();
            }
        }

        /// <summary>
        /// Copies the object, its children and their components: public and [SerializeField]
        /// fields are copied, everything else (run-time listeners among them) starts anew.
        /// </summary>
        internal static GameObject cloneOf(GameObject original, Transform parent, string name)
        {
            GameObject clone = new GameObject(name);
            clone.tag = original.tag;
            clone.m_Active = original.m_Active;
            clone.transform.SetParent(parent);
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.rotation = original.transform.rotation;
            foreach (Component component in original.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(component.GetType());
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.IsPublic || field.IsDefined(typeof(SerializeField), false))
                        {
                            field.SetValue(copy, field.GetValue(component));
                        }
                    }
                }
                clone.attach(copy);
            }
            foreach (Transform child in original.transform.children)
            {
                cloneOf(child.gameObject, clone.transform, child.name);
            }
            return clone;
        }
    }
}
