// Stand-in for UnityEngine.Rigidbody: moved by Physics.Step with its velocity, gravity and drag.
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        internal Vector3 force;

        public Vector3 velocity;
        public float mass = 1;
        public float drag;
        public bool useGravity = true;
        public bool isKinematic;

        /// <summary>
        /// As Unity's ForceMode.Force for one fixed step: the force falls off with the distance,
        /// to zero at the radius; upwardsModifier moves the explosion's centre down.
        /// </summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            Vector3 centre = explosionPosition - Vector3.up * upwardsModifier;
            Vector3 offset = transform.position - centre;
            float distance = offset.magnitude;
            if (distance >= explosionRadius)
            {
                return;
            }
            float strength = explosionForce * (1 - distance / explosionRadius);
            Vector3 direction = distance < 1e-5f ? Vector3.up : offset / distance;
            force += direction * strength;
        }

        internal void Integrate(float dt)
        {
            if (isKinematic)
            {
                force = Vector3.zero;
                return;
            }
            velocity += force / mass * dt;
            force = Vector3.zero;
            if (useGravity)
            {
                velocity += Physics.gravity * dt;
            }
            velocity *= Math.Max(0, 1 - drag * dt);
            transform.position += velocity * dt;
        }
    }
}
