/*
 * Unlocks the sister's movement once the sibling pull tab reaches its end. Start finds the left
 * and right hand select components among the Finger-tagged objects, and Update polls
 * Pull_Tab_Locked each frame.
 */
using UnityEngine;

public class Pull_Tab_Enable_Abigail_Movement : MonoBehaviour {

    GameObject[] hand_objects;

    Right_Hand_Select right_hand_select_scripts;

    Left_Hand_Select left_hand_select_scripts;

    private bool activated;

    Pull_Tab_Locked tab_script;

    // Use this for initialization
    void Start ()
    {
        hand_objects = GameObject.FindGameObjectsWithTag("Finger");

        tab_script = gameObject.GetComponent<Pull_Tab_Locked>();

        // If several Finger objects carry the same hand component, the last one found is kept.
        for (int i = 0; i < hand_objects.Length; i++)
        {
            if (hand_objects[i].GetComponent<Left_Hand_Select>() != null)
            {
                left_hand_select_scripts = hand_objects[i].GetComponent<Left_Hand_Select>();
            }
            if (hand_objects[i].GetComponent<Right_Hand_Select>() != null)
            {
                right_hand_select_scripts = hand_objects[i].GetComponent<Right_Hand_Select>();
            }
        }
        activated = false;
    }

    // Update is called once per frame
    void Update ()
    {
		// The activated latch is checked first, so after the first true Tab_End both flags are set
		// only once and Tab_End is no longer polled.
		if(!activated && tab_script.Tab_End())
        {
            right_hand_select_scripts.sister_can_move = true;
            left_hand_select_scripts.sister_can_move = true;
            activated = true;
        }
	}
}
