// A plain stand-in for the Unity engine, not the engine itself: box colliders, a character
// controller that moves without collision, and the sphere check.
using System;

namespace UnityEngine
{
    /// <summary>An axis-aligned box of the given size, centred on its transform's position.</summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = Vector3.one;

        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2
                && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2
                && Math.Abs(a.z - b.z) < (size.z + other.size.z) / 2;
        }
    }

    public class CharacterController : Collider
    {
        public void Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
        }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        /// <summary>True when the sphere overlaps an active collider on a layer in the mask.</summary>
        public static bool CheckSphere(Vector3 position, float radius, LayerMask layerMask)
        {
            foreach (var collider in Engine.ActiveComponents<Collider>())
            {
                if ((layerMask.value & (1 << collider.gameObject.layer)) == 0)
                {
                    continue;
                }
                Vector3 centre = collider.transform.position, half = collider.size * 0.5f;
                float dx = Math.Max(Math.Abs(position.x - centre.x) - half.x, 0);
                float dy = Math.Max(Math.Abs(position.y - centre.y) - half.y, 0);
                float dz = Math.Max(Math.Abs(position.z - centre.z) - half.z, 0);
                if (dx * dx + dy * dy + dz * dz <= radius * radius)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
