using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// While enabled, sends this object's NavMeshAgent to the target's current position every frame.
/// </summary>
public class Move_To_Target : MonoBehaviour
{
    public GameObject target;

    NavMeshAgent agent;

    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    // Update is called once per frame
    void Update()
    {
        if (target)
        {
            agent.SetDestination(target.transform.position);
        }
    }

    void OnDisable()
    {
        // Stops the agent where it stands, so a paused chase does not run on to the last target.
        GetComponent<NavMeshAgent>().SetDestination(transform.position);
    }
}
