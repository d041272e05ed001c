// A stand-in for the Unity engine, written from the calls in src/: colliders and the contacts between
// them. Physics is not simulated: the host reports a contact (Host.Contact). Not Unity's code.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class Collider : Behaviour
    {
    }

    public class Collision2D
    {
        /// <summary>The other object.</summary>
        public GameObject gameObject { get; }

        internal Collision2D(GameObject other)
        {
            gameObject = other;
        }
    }

    public class Collision
    {
        /// <summary>The other object.</summary>
        public GameObject gameObject { get; }

        internal Collision(GameObject other)
        {
            gameObject = other;
        }
    }
}
