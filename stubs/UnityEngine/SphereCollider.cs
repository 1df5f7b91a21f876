// Stand-in for UnityEngine.SphereCollider, tested as the box around the sphere.
using System;

namespace UnityEngine
{
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override Vector3 HalfExtents()
        {
            Vector3 s = Abs(transform.lossyScale);
            return Vector3.one * radius * Math.Max(s.x, Math.Max(s.y, s.z));
        }
    }
}
