/*
 * After activation, waits for Abigail's agent to arrive. Within 5 units, in act 1 and state 2, it
 * lights the fire and plays its sound, then one second later marks itself burned and deactivates.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;

public class Abigail_Burn_Stake : MonoBehaviour
{
    public NavMeshAgent abigail;
    public Abigail_State abigail_state;
    public GameObject burn_ps;

    public SoundManager music_manager;

    /// <summary>
    /// Set only after the one-second delay, so readers see false while the fire effect plays.
    /// </summary>
    [HideInInspector]
    public bool burned = false;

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

                // If any condition fails on the arrival frame, the check ends and nothing burns.
                if (abigail_distance <= 5f && abigail_state.get_state() == 2 && abigail_state.get_act() == 1)
                {
                    burn_ps.SetActive(true);
                    music_manager.PlaySound("STAKEFIRE_SOUNDFX");
                    yield return new WaitForSeconds(1f);
                    burned = true;
                    gameObject.SetActive(false);
                }
                break;
            }
            yield return null;
        }
    }
}
