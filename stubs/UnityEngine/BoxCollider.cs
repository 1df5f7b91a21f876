// Stand-in for UnityEngine.BoxCollider.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        /// <summary>
        /// Ignores rotation, unlike Unity's box.
        /// </summary>
        internal override Vector3 HalfExtents()
        {
            return Abs(Vector3.Scale(size, transform.lossyScale)) * 0.5f;
        }
    }
}
