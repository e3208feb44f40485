using System.Collections;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Sends the Abigail-tagged NavMeshAgent to target and locks both hands' sister_can_move while an
/// order is pending. OnEnable arms an order and OnDisable disarms it. Update applies the
/// destination each frame the order is armed: once if non_permanent_target is set, otherwise every
/// frame. With can_move_after_arrival, a coroutine waits for arrival, then unlocks the hands,
/// clears the order and disables this component.
/// </summary>
public class Set_Abigail_Target : MonoBehaviour
{

    public GameObject target;

    public bool one_time;

    public bool non_permanent_target;

    public bool can_move_after_arrival;

    NavMeshAgent abigail;

    bool first_time;

    GameObject[] hand_objects;

    Left_Hand_Select left_hand_select_script;

    Right_Hand_Select right_hand_select_script;

    bool order_sent;

    private void Start()
    {
        hand_objects = GameObject.FindGameObjectsWithTag("Finger");

        for (int i = 0; i < hand_objects.Length; i++)
        {
            if (hand_objects[i].GetComponent<Left_Hand_Select>() != null)
            {
                left_hand_select_script = hand_objects[i].GetComponent<Left_Hand_Select>();
            }
            if (hand_objects[i].GetComponent<Right_Hand_Select>() != null)
            {
                right_hand_select_script = hand_objects[i].GetComponent<Right_Hand_Select>();
            }
        }
    }

    void OnEnable()
    {
        // first_time is set only on enables with one_time, so with one_time the first enable arms
        // the order and later re-enables do not.
        if (first_time == false)
        {
            order_sent = true;
        }
        if (one_time == true)
        {
            first_time = true;
        }
    }

    void OnDisable()
    {
        order_sent = false;
    }

    private void Update()
    {
        // The agent is looked up by tag on every frame, so a replaced Abigail object is picked up.
        abigail = GameObject.FindGameObjectWithTag("Abigail").GetComponent<NavMeshAgent>();

        if (order_sent == true)
        {
            abigail.destination = target.transform.position;
            left_hand_select_script.sister_can_move = false;
            right_hand_select_script.sister_can_move = false;

            if (non_permanent_target == true)
            {
                order_sent = false;
            }

            if (can_move_after_arrival == true)
            {
                // A new coroutine starts on every frame the order is applied, so a permanent
                // target can start several.
                StartCoroutine(CheckAbigailDistance());
            }
        }
    }

    //used to check if abigail has reached her destination to free movement
    IEnumerator CheckAbigailDistance()
    {
        // The first arrival test comes only after a 0.1 second wait.
        yield return new WaitForSeconds(0.1f);

        while (true)
        {
            // Within the stopping distance; arrival frees both hands, clears the order and disables
            // this component.
            if (abigail.remainingDistance <= abigail.stoppingDistance)
            {
                left_hand_select_script.sister_can_move = true;
                right_hand_select_script.sister_can_move = true;
                // Disabling the component also runs OnDisable, which clears the order again; a
                // later enable re-arms it unless one_time has been used.
                order_sent = false;

                //turn off script to save processing power
                this.enabled = false;
                break;
            }
            yield return null;
        }
    }
}
