// Stand-in for the Unity engine: Transform, written from what the scripts call; not Unity's code.
// A 2D stand-in: positions add up through the parents, rotations are about the z axis only.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        private Transform m_Parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return m_Parent; }
        }

        public Vector3 position
        {
            get { return m_Parent == null ? localPosition : m_Parent.position + localPosition; }
            set { localPosition = m_Parent == null ? value : value - m_Parent.position; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// A direct child by name, inactive ones too; null when there is none.
        /// </summary>
        public Transform Find(string n)
        {
            return children.Find(child => child.name == n);
        }

        /// <summary>
        /// Keeps the world position, as Unity's SetParent(parent) does.
        /// </summary>
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            m_Parent?.children.Remove(this);
            m_Parent = p;
            p?.children.Add(this);
            position = world;
        }
    }
}
