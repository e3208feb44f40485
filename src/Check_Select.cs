using UnityEngine;

/// <summary>
/// Switches the star from on to off once neither hand lets the sister move.
/// </summary>
public class Check_Select : MonoBehaviour
{
    public GameObject off_star;
    public GameObject on_star;
    public bool one_time;
    bool triggered;

    GameObject[] hand_objects;
    Left_Hand_Select left_hand_select_script;
    Right_Hand_Select right_hand_select_script;

    // Use this for initialization
    void Start()
    {
        // Both hand scripts must sit on objects tagged "Finger", or Update fails on a null
        // reference.
        hand_objects = GameObject.FindGameObjectsWithTag("Finger");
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
    void Update()
    {
        // If one_time is set, triggered is true once the star has been forced off, so it is forced
        // off only that once.
        if (!left_hand_select_script.sister_can_move &&
            !right_hand_select_script.sister_can_move && !triggered)
        {
            off_star.SetActive(true);
            on_star.SetActive(false);
            if (one_time)
                triggered = true;
        }

    }
}
