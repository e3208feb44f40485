/*
 * Each frame, once the Abigail-tagged object is within trigger_distance and both hand selectors
 * have sister_can_move false, activates object_to_enable and deactivates this object, which ends
 * the checks. Start collects the two selectors from objects tagged Finger.
 */
using UnityEngine;

public class Enable_For_Autorun : MonoBehaviour {

    public GameObject object_to_enable;
    public float trigger_distance = 25.0f;

    GameObject Abigail;
    GameObject[] hand_objects;
    Left_Hand_Select left_hand_select_script;
    Right_Hand_Select right_hand_select_script;

    // Use this for initialization
    void Start () {
        Abigail = GameObject.FindGameObjectWithTag("Abigail");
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

    private void Update()
    {

        // With the default of 25, Abigail 24.9 units away passes but 25 units does not, and both
        // hands must already be locked.
        if (Abigail!= null && Vector3.Distance(transform.position, Abigail.transform.position) < trigger_distance
            && left_hand_select_script.sister_can_move == false && right_hand_select_script.sister_can_move == false)
        {
            object_to_enable.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
