// Stand-in for the Unity engine, which is not here: rigidbodies, sphere colliders and raycasts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Moves by its velocity in each physics step, slowed by drag. No gravity and no collision response.
    /// </summary>
    public class Rigidbody : Component
    {
        public float drag = 0;
        public Vector3 velocity;
        internal List<Collider> touching = new List<Collider>();

        /// <summary>
        /// Unity's default force mode for a mass of 1: the velocity grows by force times the step.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            velocity += force * Time.deltaTime;
        }
    }

    /// <summary>
    /// A sphere of radius around its transform's position.
    /// </summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public struct RaycastHit
    {
        public Transform transform;
        public float distance;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            return Raycast(origin, direction, out _, maxDistance, layerMask);
        }

        /// <summary>
        /// The nearest collider of an active object on a layer in layerMask that the ray meets within
        /// maxDistance. As in Unity, a collider that holds the origin is not met.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            bool found = false;
            Vector3 d = direction.normalized;
            foreach (Collider collider in Engine.Active<Collider>())
            {
                Vector3 m = origin - collider.transform.position;
                float b = Vector3.Dot(m, d);
                float c = Vector3.Dot(m, m) - collider.radius * collider.radius;
                if ((layerMask & (1 << collider.gameObject.layer)) == 0 || c <= 0 || b > 0 || b * b < c)
                {
                    continue;
                }
                float distance = -b - MathF.Sqrt(b * b - c);
                if (distance <= hitInfo.distance)
                {
                    hitInfo = new RaycastHit { transform = collider.transform, distance = distance };
                    found = true;
                }
            }
            return found;
        }
    }
}
