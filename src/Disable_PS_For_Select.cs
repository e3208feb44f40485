/*
 * Hides ps whenever neither the left nor the right hand select script allows the sister to move,
 * and shows it again otherwise. Start finds both scripts among Finger-tagged objects.
 */
using UnityEngine;

public class Disable_PS_For_Select : MonoBehaviour {

    public GameObject ps;

    GameObject[] hand_objects;
    Left_Hand_Select left_hand_select_script;
    Right_Hand_Select right_hand_select_script;

    // Use this for initialization
    void Start () {
        hand_objects = GameObject.FindGameObjectsWithTag("Finger");
        // If several Finger objects carry the same script, the last one found is used.
        for (int i = 0; i < hand_objects.Length; i++)
        {
            if (hand_objects[i].GetComponent<Left_Hand_Select>() != null)
                left_hand_select_script =
                    hand_objects[i].GetComponent<Left_Hand_Select>();
            if (hand_objects[i].GetComponent<Right_Hand_Select>() != null)
                right_hand_select_script =
                    hand_objects[i].GetComponent<Right_Hand_Select>();
        }
    }

    // Update is called once per frame
    void Update () {
        if (!left_hand_select_script.sister_can_move &&
            !right_hand_select_script.sister_can_move)
        {
            ps.SetActive(false);
        }
        else if (!ps.activeSelf)
        {
            // Reactivated only when inactive, so SetActive is not called every frame.
            ps.SetActive(true);
        }
    }
}
