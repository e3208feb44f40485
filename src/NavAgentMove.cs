using UnityEngine;
using UnityEngine.AI;

public class NavAgentMove : MonoBehaviour
{
    public Transform goal;

    // Start is called before the first frame update
    void Start()
    {
        NavMeshAgent agent = GetComponent<NavMeshAgent>();
        // The destination is set once, so later moves of goal are not followed.
        agent.destination = goal.position;
    }

}
