/*
 * Finds the left- and right-hand selector components among the objects tagged Finger at start.
 * DisableSelect then clears sister_can_move on both, which stops those selectors from sending the
 * NavMeshAgent anywhere. Start must have run before DisableSelect is called.
 */
using UnityEngine;

public class Disable_Select : MonoBehaviour {

    public GameObject object_to_enable;
    GameObject[] hand_objects;
    Left_Hand_Select left_hand_select_script;
    Right_Hand_Select right_hand_select_script;


    // Use this for initialization

    void Start()
    {
        // If several Finger objects carry the same selector type, the last one found is kept.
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

    public void DisableSelect()
    {
        left_hand_select_script.sister_can_move = false;
        right_hand_select_script.sister_can_move = false;
    }


}
