/*
 * Each frame casts a ray up to 1000 units from the camera along its forward direction and sends
 * Hover to whatever it hits. It also logs when the right thumbstick button is pressed.
 */
using UnityEngine;

public class Debug_VR : MonoBehaviour {

    public Camera cam;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetButtonDown("Oculus_GearVR_RThumbstickX")) {
            Debug.Log("We OUT BOYS!");
        }
        RaycastHit hit;
        if (Physics.Raycast(cam.transform.position,
           cam.transform.forward, out hit, 1000))
        {
            hit.transform.gameObject.SendMessage("Hover",
               SendMessageOptions.DontRequireReceiver);
            if (Input.GetButtonDown("Oculus_GearVR_RThumbstickX"))
            {
                Debug.Log("We In BOYS!");
            }

        }
    }
}
