/*
 * After activation, waits for Abigail's agent to reach its destination. If her state is 2, it
 * hides this stake and sets the bridge's Stake_Right_Burned flag, with no distance check.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;

public class Abigail_Burn_Stake_Right : MonoBehaviour
{
    public NavMeshAgent abigail;
    public Abigail_State abigail_state;

    public Animator bridge_animator;

    /// <summary>
    /// Hashed once so each SetBool call skips a string lookup.
    /// </summary>
    int bridge_animator_hash_right_burned = Animator.StringToHash("Stake_Right_Burned");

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
                if (abigail_state.get_state() == 2)
                {
                    gameObject.SetActive(false);
                    bridge_animator.SetBool(bridge_animator_hash_right_burned, true);
                }
                break;
            }
            yield return null;
        }
    }
}
