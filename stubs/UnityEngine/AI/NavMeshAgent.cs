// Stand-in for the Unity engine: a navigation agent that walks its object straight to its
// destination.
using UnityEngine;

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        // Moves at speed towards the destination, facing the way it walks, and stops within the
        // stopping distance.
        internal void Walk(float dt)
        {
            if (!enabled || destination == null) return;
            Vector3 way = destination.Value - transform.position;
            if (way.magnitude <= stoppingDistance || way.sqrMagnitude == 0) return;
            if (way.x != 0 || way.z != 0) transform.rotation = Quaternion.LookRotation(new Vector3(way.x, 0, way.z));
            transform.position += way.normalized * Mathf.Clamp(speed * dt, 0, way.magnitude);
        }
    }
}
