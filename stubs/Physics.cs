// Stand-in for Unity's physics components: box colliders (size around the transform's world
// position, rotation ignored; trigger or solid), Rigidbody (constraints only kept: no forces, no
// gravity) and Collision. Engine.cs sends the enter events after each fixed step.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.gameObject.rigidbody != null) return t.gameObject.rigidbody;
                return null;
            }
        }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeAll = 126
    }

    public sealed class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public sealed class Collision
    {
        public readonly Collider collider;
        internal Collision(Collider other) => collider = other;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }
}
