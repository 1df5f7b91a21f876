// Stand-in for UnityEngine.Collider: a world-axis box that Physics.Step tests for overlaps.
namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;

        public Rigidbody attachedRigidbody
        {
            get { return GetComponentInParent<Rigidbody>(); }
        }

        /// <summary>
        /// Half the box's size on each world axis, world scale applied.
        /// </summary>
        internal abstract Vector3 HalfExtents();

        internal Vector3 WorldCenter()
        {
            return transform.TransformPoint(center);
        }

        internal static Vector3 Abs(Vector3 v)
        {
            return new Vector3(System.Math.Abs(v.x), System.Math.Abs(v.y), System.Math.Abs(v.z));
        }
    }
}
