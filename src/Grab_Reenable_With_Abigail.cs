/*
 * Exit half of the bridge pair: when Abigail leaves while the checker says on_bridge, it restores
 * grabbing and moon_mark and resets both flags so the enter trigger can fire again.
 */
using UnityEngine;

public class Grab_Reenable_With_Abigail : MonoBehaviour {
    public OVRGrabbable grab_script;
    public GameObject moon_mark;
    public Grab_Check_With_Abigail bridge_checker;
    public bool off_bridge = true;

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Abigail" && bridge_checker.on_bridge)
        {
            Debug.Log("Exited");
            grab_script.enabled = true;
            moon_mark.SetActive(true);
            off_bridge = true;
            bridge_checker.on_bridge = false;
        }
    }
}
