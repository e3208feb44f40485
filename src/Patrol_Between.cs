using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// While enabled, walks this object's NavMeshAgent back and forth between two points.
/// </summary>
public class Patrol_Between : MonoBehaviour
{
    public Transform point_a;
    public Transform point_b;

    NavMeshAgent agent;
    Transform going_to;

    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        going_to = point_a;
        agent.SetDestination(going_to.position);
    }

    // Update is called once per frame
    void Update()
    {
        // Turns back as soon as the agent has reached the point it was walking to.
        if (agent.remainingDistance < 0.1f)
        {
            going_to = going_to == point_a ? point_b : point_a;
            agent.SetDestination(going_to.position);
        }
    }
}
