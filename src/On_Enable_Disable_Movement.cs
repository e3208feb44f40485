/*
 * Each time the object is enabled, finds the Finger-tagged objects and keeps the last
 * Left_Hand_Select and Right_Hand_Select found among them. It then sets sister_can_move to false
 * on both.
 */
using UnityEngine;

public class On_Enable_Disable_Movement : MonoBehaviour
{
    GameObject[] hand_objects;
    Left_Hand_Select left_hand_select_script;
    Right_Hand_Select right_hand_select_script;

    // Start is called before the first frame update
    void Start()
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

    /// <summary>
    /// The search is repeated here because OnEnable runs before Start on first activation, and the
    /// tagged objects may change between enables.
    /// </summary>
    private void OnEnable()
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

        // If no Finger-tagged object carries one of the scripts, that reference stays null or
        // holds the one found on an earlier enable.
        left_hand_select_script.sister_can_move = false;
        right_hand_select_script.sister_can_move = false;
    }
}
