// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour, written from what the
// scripts call; not Unity's code.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            get { return m_GameObject.transform; }
        }

        /// <summary>
        /// A component's name and tag are those of its GameObject.
        /// </summary>
        public override string name
        {
            get { return m_GameObject.name; }
            set { m_GameObject.name = value; }
        }

        public string tag
        {
            get { return m_GameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return m_GameObject.GetComponentInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// Awake, Start, Update and the trigger messages are private methods found by name (see
    /// FrameLoop).
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Calls the named method, private ones included, after that much game time.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            FrameLoop.invokeLater(this, methodName, time);
        }
    }
}
