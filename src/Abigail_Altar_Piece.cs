/*
 * After activation, waits for Abigail's agent to arrive. If she stops within 8 units, her state
 * becomes 1 and this piece deactivates itself.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;

public class Abigail_Altar_Piece : MonoBehaviour
{
    public NavMeshAgent abigail;
    public Abigail_State abigail_state;
    float abigail_distance = 10f;

    private void Activate()
    {
        StartCoroutine(CheckAbigailDistance());
    }

    private IEnumerator CheckAbigailDistance()
    {
        yield return new WaitForSeconds(0.1f);

        while (true)
        {
            if (abigail.remainingDistance <= float.Epsilon)
            {
                abigail_distance = Vector3.Distance(abigail.transform.position, gameObject.transform.position);

                // A stop farther than 8 units still ends the coroutine, so Activate must run again
                // to retry.
                if (abigail_distance <= 8f)
                {
                    abigail_state.set_state(1);
                    gameObject.SetActive(false);
                }                    
                break;
            }
            yield return null;
        }
    }
}
