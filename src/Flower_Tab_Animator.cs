/*
 * Each late update, moves flower_object vertically from its starting position in proportion to how
 * far this tab has slid along x between tab_start and tab_end.
 */
using UnityEngine;

public class Flower_Tab_Animator : MonoBehaviour {

    public float tab_start;
    public float tab_end;
    public float flower_start;
    public float flower_end;
    public bool flip_check;
    public GameObject flower_object;

    float tab_distance;
    float flower_distance;
    Vector3 flower_init;

    // Use this for initialization
    void Start () {
        tab_distance = tab_end - tab_start;
        flower_distance = flower_end - flower_start;
        flower_init = flower_object.transform.position;
    }
	
	// Update is called once per frame
	void LateUpdate () {
        // Example: tab 0 to 2 and flower 0 to 1; a tab at x 1 gives 0.5 and lifts the flower 0.5.
        // The fraction is not clamped, and equal ends divide by zero.
        float perc_compl = (transform.position.x - tab_start) / tab_distance;

        Vector3 new_pos = flower_init;
        new_pos.y += flower_distance * perc_compl;
        flower_object.transform.position = new_pos;
    }
}
