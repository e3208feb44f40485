/*
 * Once Abigail's NavMeshAgent has no path left and she stands within buffer of this object, clears
 * sister_can_move on both hand selectors, which locks movement directed through them. It does this
 * only once. Start finds Abigail by tag, replacing any inspector value, and gathers the selectors
 * from objects tagged Finger.
 */
using UnityEngine;

public class Enter_Location_Disable_Abigail_Movement : MonoBehaviour {

    public UnityEngine.AI.NavMeshAgent Abigail;
    public float buffer;

    Transform object_transform;
    Vector3 object_location;
    Transform abigail_transform;
    Vector3 abigail_location;

    GameObject[] hand_objects;
    Right_Hand_Select right_hand_select_scripts;
    Left_Hand_Select left_hand_select_scripts;
    bool activated;

	// Use this for initialization
	void Start () {
        Abigail = GameObject.FindGameObjectWithTag("Abigail").GetComponent<UnityEngine.AI.NavMeshAgent>();

        hand_objects = GameObject.FindGameObjectsWithTag("Finger");
        for (int i = 0; i < hand_objects.Length; i++)
        {
            // Logs the Finger count once for each object examined.
            Debug.Log(hand_objects.Length);
            if (hand_objects[i].GetComponent<Left_Hand_Select>() != null)
            {
                left_hand_select_scripts = hand_objects[i].GetComponent<Left_Hand_Select>();

            }

            if (hand_objects[i].GetComponent<Right_Hand_Select>() != null)
            {
                right_hand_select_scripts = hand_objects[i].GetComponent<Right_Hand_Select>();
            }

        }

        object_transform = GetComponent<Transform>();
        abigail_transform = Abigail.gameObject.GetComponent<Transform>();

        activated = false;

	}
	
	// Update is called once per frame
	void Update () {
        abigail_location = abigail_transform.position;
        object_location = object_transform.position;

        // A remainingDistance below float.Epsilon means the agent has arrived, and the distance
        // check confirms it arrived here. With buffer 2, an arrival 1.5 units away locks the
        // hands, while one 3 units away does not.
        if (Abigail.remainingDistance < float.Epsilon &&
            Vector3.Distance(abigail_location, object_location) <= buffer && activated == false)
        {

            right_hand_select_scripts.sister_can_move = false;
            left_hand_select_scripts.sister_can_move = false;
            activated = true;
        }

	}
}
