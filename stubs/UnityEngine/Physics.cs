// Stand-in for UnityEngine.Physics. Each step moves the bodies, then tests the enabled colliders'
// world-axis boxes in pairs; the first step of an overlap sends OnTriggerEnter (either side a
// trigger) or OnCollisionEnter to both sides, and two moving bodies that collide exchange momentum
// as an elastic collision.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        internal static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        private static List<T> Live<T>() where T : Component
        {
            List<T> result = new List<T>();
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (go.IsLive)
                {
                    result.AddRange(go.GetComponents<T>());
                }
            }
            return result;
        }

        private static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = Collider.Abs(a.WorldCenter() - b.WorldCenter());
            Vector3 h = a.HalfExtents() + b.HalfExtents();
            return d.x < h.x && d.y < h.y && d.z < h.z;
        }

        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            foreach (Rigidbody body in Live<Rigidbody>())
            {
                body.Integrate(dt);
            }
            // Only OnTriggerEnter and OnCollisionEnter are ever sent here; Unity also sends the
            // Stay and Exit messages, which this stub never raises.
            List<Collider> colliders = Live<Collider>().FindAll(c => c.enabled);
            List<Rigidbody> bodies = colliders.ConvertAll(c => c.attachedRigidbody);
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    if (bodies[i] == bodies[j] || !Overlap(a, b))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                    {
                        continue;
                    }
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a, bodies[i], "OnTriggerEnter", b);
                        Send(b, bodies[j], "OnTriggerEnter", a);
                    }
                    else
                    {
                        Bounce(a, bodies[i], b, bodies[j]);
                        Send(a, bodies[i], "OnCollisionEnter", new Collision(b));
                        Send(b, bodies[j], "OnCollisionEnter", new Collision(a));
                    }
                }
            }
            touching = now;
        }

        private static void Send(Collider c, Rigidbody body, string message, object other)
        {
            if (c == null || c.isDestroyed)
            {
                return;
            }
            Engine.SendToObject(c.gameObject, message, other);
            if (body != null && body.gameObject != c.gameObject)
            {
                Engine.SendToObject(body.gameObject, message, other);
            }
        }

        /// <summary>
        /// The contact normal is the world axis along which the boxes overlap least, pointing
        /// from a to b.
        /// </summary>
        private static Vector3 Normal(Collider a, Collider b)
        {
            Vector3 d = b.WorldCenter() - a.WorldCenter();
            Vector3 o = a.HalfExtents() + b.HalfExtents() - Collider.Abs(d);
            if (o.x <= o.y && o.x <= o.z)
            {
                return new Vector3(d.x < 0 ? -1 : 1, 0, 0);
            }
            if (o.y <= o.z)
            {
                return new Vector3(0, d.y < 0 ? -1 : 1, 0);
            }
            return new Vector3(0, 0, d.z < 0 ? -1 : 1);
        }

        private static void Bounce(Collider a, Rigidbody ra, Collider b, Rigidbody rb)
        {
            // A body that meets a collider without a non-kinematic Rigidbody keeps its velocity
            // and can pass through, while Unity's solver would stop it.
            if (ra == null || rb == null || ra.isKinematic || rb.isKinematic)
            {
                return;
            }
            Vector3 n = Normal(a, b);
            float va = Vector3.Dot(ra.velocity, n);
            float vb = Vector3.Dot(rb.velocity, n);
            if (va - vb <= 0)
            {
                return;
            }
            float ma = ra.mass;
            float mb = rb.mass;
            // Velocities along the normal change as in a fully elastic collision whatever the
            // materials, while Unity's default material does not bounce.
            float va2 = (va * (ma - mb) + 2 * mb * vb) / (ma + mb);
            float vb2 = (vb * (mb - ma) + 2 * ma * va) / (ma + mb);
            ra.velocity += n * (va2 - va);
            rb.velocity += n * (vb2 - vb);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            List<Collider> result = new List<Collider>();
            foreach (Collider c in Live<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0)
                {
                    continue;
                }
                Vector3 centre = c.WorldCenter();
                Vector3 h = c.HalfExtents();
                // Each collider is taken as a world-axis box, so a sphere or a rotated box is
                // tested by that box, while Unity tests the real shape.
                Vector3 closest = new Vector3(
                    Math.Clamp(position.x, centre.x - h.x, centre.x + h.x),
                    Math.Clamp(position.y, centre.y - h.y, centre.y + h.y),
                    Math.Clamp(position.z, centre.z - h.z, centre.z + h.z));
                if ((closest - position).magnitude <= radius)
                {
                    result.Add(c);
                }
            }
            return result.ToArray();
        }
    }
}
