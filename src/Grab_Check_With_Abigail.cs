/*
 * Enter half of a bridge pair with Grab_Reenable_With_Abigail. When Abigail enters while the
 * partner reports off_bridge, it disables grabbing, hides moon_mark and flips both flags, so only
 * the exit trigger can undo it.
 */
using UnityEngine;

public class Grab_Check_With_Abigail : MonoBehaviour {

    public bool on_bridge;
    public Grab_Reenable_With_Abigail reenable_script;
    public GameObject moon_mark;

    public NavMeshSourceTag nav_mesh_script;
    OVRGrabbable grab_script;

    // Use this for initialization
    void Start () {
        grab_script = gameObject.GetComponent<OVRGrabbable>();
        // Replaces any inspector value with this object's own NavMeshSourceTag.
        nav_mesh_script = gameObject.GetComponent<NavMeshSourceTag>();
    }
	
	void OnTriggerEnter (Collider other) {
        if (other.tag == "Abigail" && reenable_script.off_bridge)
        {
            Debug.Log("Entered");
            grab_script.enabled = false;
            moon_mark.SetActive(false);
            on_bridge = true;
            reenable_script.off_bridge = false;

        }
	}
}
