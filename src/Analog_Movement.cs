using UnityEngine;

/// <summary>
/// Moves the rig on the XZ plane from a thumbstick each frame, then clamps it inside the boundary
/// values.
/// </summary>
public class Analog_Movement : MonoBehaviour {

    // Player and parent object of the VR rig
    public GameObject hmd_player;

    //sen is used to move the hmd_player with analogs
    public float update_speed = .3f;

    // Boundries for player movement
    public float max_player_x = 1f;
    public float min_player_x = -90f;
    public float max_player_z = 70f;
    public float min_player_z = -70f;

	// Use this for initialization
	void Start () {
        // Sets HMD Player to HMDPLAYER object
        hmd_player = gameObject;
    }
	
	// Update is called once per frame
	void Update () {

        // Refreshes controller state before the sticks are read this frame.
        OVRInput.Update();

        // The primary stick wins. The secondary stick is only used when the primary reads exactly
        // zero. Stick y maps to world +x and stick x to world -z.
        Vector2 primaryAxis = OVRInput.Get(OVRInput.Axis2D.PrimaryThumbstick, OVRInput.Controller.Active);
        Vector2 secondaryAxis = OVRInput.Get(OVRInput.Axis2D.SecondaryThumbstick, OVRInput.Controller.Active);

        // Move player
        if (primaryAxis != new Vector2(0, 0))
            hmd_player.transform.position = Vector3.Slerp(hmd_player.transform.position, hmd_player.transform.position + new Vector3(primaryAxis.y, 0, -primaryAxis.x), update_speed);
        else if (secondaryAxis != new Vector2(0, 0))
            hmd_player.transform.position = Vector3.Slerp(hmd_player.transform.position, hmd_player.transform.position + new Vector3(secondaryAxis.y, 0, -secondaryAxis.x), update_speed);

        // Clamp player in boundry
        Vector3 temp_position = hmd_player.transform.position;

        // x and z are clamped independently. Height is never touched.
        if (temp_position.x < min_player_x)
            temp_position.x = min_player_x;
        else if (temp_position.x > max_player_x)
            temp_position.x = max_player_x;

        if (temp_position.z < min_player_z)
            temp_position.z = min_player_z;
        else if (temp_position.z > max_player_z)
            temp_position.z = max_player_z;

        // transform.position returns a copy, so the clamped vector has to be written back.
        hmd_player.transform.position = temp_position;
    }
}
