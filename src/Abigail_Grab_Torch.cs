/*
 * After activation, waits for Abigail's agent to report zero remaining distance, then sets her
 * state to 1 and hides the torch, with no distance or state check.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;

public class Abigail_Grab_Torch : MonoBehaviour
{
    public NavMeshAgent abigail;
    public Abigail_State abigail_state;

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
                abigail_state.set_state(1);
                gameObject.SetActive(false);
                break;
            }
            yield return null;
        }
    }
}
