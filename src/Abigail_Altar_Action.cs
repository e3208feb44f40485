/*
 * Activate starts a coroutine that waits until Abigail's NavMeshAgent has no remaining distance,
 * then measures how far she stopped from this object. The check runs once and ends after that
 * measurement.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;

public class Abigail_Altar_Action : MonoBehaviour
{
    public Single_Puzzle_Manager puzzle_manager;
    public NavMeshAgent abigail;
    public Abigail_State abigail_state;

    public Animator meteor_animator;

    public GameObject behind_pillar;

    float abigail_distance = 10f;

    private void Start()
    {

    }

    void Update()
    {
    }

    private void Activate()
    {
        StartCoroutine(CheckAbigailDistance());
    }

    private IEnumerator CheckAbigailDistance()
    {
        yield return new WaitForSeconds(0.1f);

        while (true)
        {
            // This is checked every frame, and the loop breaks on the first frame the agent
            // reports arrival, whatever the distance.
            if (abigail.remainingDistance <= float.Epsilon)
            {
                abigail_distance = Vector3.Distance(abigail.transform.position, gameObject.transform.position);

                if (abigail_distance <= 5f)
                {
                }                    
                break;
            }
            yield return null;
        }
    }
}
