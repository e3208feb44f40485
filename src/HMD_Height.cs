/*
 * Moves the player rig up and down while the object holding this script is grabbed through
 * OVRGrabbable. While nothing holds it, each frame records the heights of both hand anchors. Once
 * it is grabbed, the height recorded for the grabbing hand becomes the reference. Each frame the
 * rig is then shifted by the hand's offset from that reference, eased by update_speed. The
 * material's _Highlighted value shows whether it is held. Update uses the objects found in Start
 * without null checks.
 */
using UnityEngine;

public class HMD_Height : MonoBehaviour
{
    public GameObject height_knob; //GameObject that has Knob script assigned, if no, specified in Start()
    public GameObject hmd_player;  //the object(cameraRig) move vertically
    [Tooltip("track speed =(0,1],default is 0.6")]
    public float update_speed = 0.6f; //track speed

    /// <summary>
    /// Keeps its last value whenever the grabber's name matches neither hand anchor.
    /// </summary>
    private float off_set = 0;
    private float origin_ly;
    private float origin_ry;
    private float current_y;
    private Material mat;
    private GameObject left_hand_anchor;
    private GameObject right_hand_anchor;
    private OVRGrabbable grab_script;
    // Use this for initialization
    void Start()
    {

        try
        {
            grab_script = this.gameObject.GetComponent<OVRGrabbable>();
            if (!height_knob) height_knob = GameObject.Find("HeightKnob");
            if (!hmd_player) hmd_player = GameObject.Find("OVRPlayerController");
            left_hand_anchor = GameObject.Find("LeftHandAnchor");
            right_hand_anchor = GameObject.Find("RightHandAnchor");
            mat = this.gameObject.GetComponent<Renderer>().material;
        }
        catch (System.NullReferenceException e)
        {
            Debug.Log(e);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (grab_script.isGrabbed)
        {
            mat.SetFloat("_Highlighted", 1);
            // Only grabbers named exactly LeftHandAnchor or RightHandAnchor pick a reference
            // height; any other grabber reuses the previous off_set.
            switch (grab_script.grabbedBy.name)
            {
                case "LeftHandAnchor": off_set = origin_ly; break;
                case "RightHandAnchor": off_set = origin_ry; break;
                default: break;
            }
            current_y = grab_script.grabbedBy.transform.position.y;

            if (grab_script.grabbedBy.transform.hasChanged)
            {
                // The target is the rig moved by off_set minus the hand's current height, so
                // raising the hand lowers the target. For example, a hand recorded at 1.2 and now
                // at 1.5 puts the target 0.3 below the rig. update_speed is the Slerp fraction: 1
                // jumps straight to the target, and smaller values cover only part of the way each
                // frame.
                hmd_player.transform.position = Vector3.Slerp(hmd_player.transform.position, hmd_player.transform.position - new Vector3(0, current_y, 0) + new Vector3(0, off_set, 0), update_speed);

            }
      

        }
        else if (!grab_script.isGrabbed)
        {
            mat.SetFloat("_Highlighted", 0);
            // Recording only while not held freezes the reference at the hand height from the last
            // frame before the grab.
            origin_ly = left_hand_anchor.transform.position.y;
            origin_ry = right_hand_anchor.transform.position.y;
        }
    }
}
