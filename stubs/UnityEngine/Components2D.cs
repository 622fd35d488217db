// Stand-in for the Unity engine: Sprite, SpriteRenderer, Rigidbody2D, Animator and Collider2D,
// written from what the scripts call; nothing is drawn and there is no physics step.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class Rigidbody2D : Component
    {
        /// <summary>
        /// Moves the transform there at once, keeping its z.
        /// </summary>
        public void MovePosition(Vector2 position)
        {
            transform.position = new Vector3(position.x, position.y, transform.position.z);
        }
    }

    /// <summary>
    /// Keeps the parameters so that they can be read; plays nothing.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            floats.TryGetValue(name, out float value);
            return value;
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bools.TryGetValue(name, out bool value);
            return value;
        }
    }

    /// <summary>
    /// A trigger area; the host reports enter and exit with SendMessage.
    /// </summary>
    public class Collider2D : Behaviour
    {
    }
}
