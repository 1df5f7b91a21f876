// Stand-in for UnityEngine.AI.NavMeshAgent: while enabled it stands on the NavMesh and moves its
// object on x and z toward the destination at its speed each frame.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        private Vector3 destination;
        private bool hasDestination;

        public float speed = 3.5f;

        public bool isOnNavMesh
        {
            // True whenever active and enabled; in Unity the agent must also sit on a baked
            // NavMesh.
            get { return isActiveAndEnabled; }
        }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasDestination = true;
            return true;
        }

        private void Move(float dt)
        {
            Vector3 position = transform.position;
            // Straight line at full speed, with no path or acceleration as in Unity.
            Vector3 offset = new Vector3(destination.x - position.x, 0, destination.z - position.z);
            float step = speed * dt;
            transform.position = offset.magnitude <= step ? new Vector3(destination.x, position.y, destination.z) : position + offset.normalized * step;
        }

        internal static void StepAll()
        {
            foreach (GameObject go in Engine.SceneObjects())
            {
                foreach (NavMeshAgent agent in go.GetComponents<NavMeshAgent>())
                {
                    if (agent.isActiveAndEnabled && agent.hasDestination)
                    {
                        agent.Move(Time.deltaTime);
                    }
                }
            }
        }
    }
}
