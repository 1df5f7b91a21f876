// Stand-in for UnityEngine.Collision: what OnCollisionEnter is told of the other side.
namespace UnityEngine
{
    public class Collision
    {
        private readonly Collider other;

        internal Collision(Collider other)
        {
            this.other = other;
        }

        public Collider collider
        {
            get { return other; }
        }
    }
}
