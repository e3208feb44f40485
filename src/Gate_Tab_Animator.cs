/*
 * Each late update, sets gate_object's y rotation by linear interpolation from rotation_y_start to
 * rotation_y_end, according to this tab's y position between tab_start and tab_end. The gate's x
 * and z angles are kept.
 */
using UnityEngine;

public class Gate_Tab_Animator : MonoBehaviour {

    public float tab_start;
    public float tab_end;
    public float rotation_y_start;
    public float rotation_y_end;
    public bool flip_check;
    public GameObject gate_object;

    float tab_distance;
    float rotation_y_distance;
    Vector3 flower_init;

    // Use this for initialization
    void Start () {
        tab_distance = tab_end - tab_start;
        rotation_y_distance = rotation_y_end - rotation_y_start;
    }
	
	// Update is called once per frame
	void LateUpdate () {
        // Example: tab 0 to 1 and rotation 0 to 90; a tab at y 0.25 gives 0.25 and a y angle of
        // 22.5 degrees.
        float perc_compl = (transform.position.y - tab_start) / tab_distance;

        float rot_new = rotation_y_start + (rotation_y_distance * perc_compl);

        Vector3 new_rot = gate_object.transform.rotation.eulerAngles;
        new_rot = new Vector3(new_rot.x, rot_new, new_rot.z);

        gate_object.transform.rotation = Quaternion.Euler(new_rot);
    }
}
