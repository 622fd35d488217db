// Stand-in for the Unity engine: UnityEngine.Object, written from what the scripts call; not Unity's code.
using System;

namespace UnityEngine
{
    public class Object
    {
        private string m_Name = "";

        public virtual string name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Clones a GameObject with its children and components at a world position; the clone is
        /// named after the original plus "(Clone)" and its active components get Awake at once.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject clone = GameObject.cloneOf(original as GameObject, null, original.name + "(Clone)");
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.awakeTree();
            return clone as T;
        }

        /// <summary>
        /// Clones under parent, keeping the original's local position.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject clone = GameObject.cloneOf(original as GameObject, parent, original.name + "(Clone)");
            clone.awakeTree();
            return clone as T;
        }

        /// <summary>
        /// The GameObject leaves the scene at the end of the frame (the scripts destroy no lone
        /// components).
        /// </summary>
        public static void Destroy(Object obj)
        {
            FrameLoop.destroyAtEndOfFrame((GameObject)obj);
        }

        public override string ToString()
        {
            return name;
        }
    }

    /// <summary>
    /// A private field marked with it is copied by Instantiate, as a public one is.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
