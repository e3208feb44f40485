/*
 * Handles gaze selection. Each frame it casts a 100-unit ray along the camera's forward axis and
 * sends Hover to whatever the ray hits. On Fire1 or the named thumbstick button, it acts according
 * to the hit object's tag. The two panel-turner tags send the NavMeshAgent to a spawn point
 * supplied by Spawn_Manager. An Abigail_Object tag sends the agent to that object's position.
 * These three tags respect sister_can_move, while Player_Object and Menu only forward Activate.
 * Start looks up the managers by tag, so objects tagged Panel_System and Music_System must exist.
 */
using UnityEngine;
using UnityEngine.AI;

public class Look_At_Select : MonoBehaviour
{
    public Camera cam;
    public NavMeshAgent sister;
    /// <summary>
    /// Gates only the three tags that move the agent; Player_Object and Menu ignore it.
    /// </summary>
    public bool sister_can_move = true;

    private GameObject panel_system;
    private Spawn_Manager respawn_script;
    private SoundManager sound_script;

	// Use this for initialization
	void Start()
	{
        panel_system = GameObject.FindWithTag("Panel_System");
        respawn_script = panel_system.GetComponent<Spawn_Manager>();
        sound_script = GameObject.FindWithTag("Music_System").GetComponent<SoundManager>();
    }

    // Update is called once per frame
    void Update()
    {
        //Draws 
        Debug.DrawRay(cam.transform.position, cam.transform.forward * 100, Color.green);
        RaycastHit hit;
        // Only the nearest collider within 100 units counts; when the gaze hits nothing, no
        // message is sent and input is ignored.
        if (Physics.Raycast(cam.transform.position, cam.transform.forward, out hit, 100))
        {
            // DontRequireReceiver lets the ray hit objects that have no Hover method without
            // raising an error.
            hit.transform.gameObject.SendMessage("Hover", SendMessageOptions.DontRequireReceiver);
            if (Input.GetButtonDown("Fire1") || Input.GetButtonDown("Oculus_GearVR_RThumbstickX"))
            {
                if (hit.transform.gameObject.CompareTag("Panel_Turner_Next") && sister_can_move)
                {
                    sound_script.PlaySound("VR_SOUNDFX");
                    // Index 1 is the right slot among the current panel's three spawn points in
                    // Spawn_Manager.
                    sister.SetDestination(respawn_script.SpawnerLocation(1));
                    hit.transform.gameObject.SendMessage("Activate", SendMessageOptions.DontRequireReceiver); //send message to asset
                }
                if (hit.transform.gameObject.CompareTag("Panel_Turner_Prev") && sister_can_move)
                {
                    sound_script.PlaySound("VR_SOUNDFX");
                    // Index 0 is the left slot among the current panel's three spawn points.
                    sister.SetDestination(respawn_script.SpawnerLocation(0));
                    hit.transform.gameObject.SendMessage("Activate", SendMessageOptions.DontRequireReceiver); //send message to asset
                }
                if (hit.transform.gameObject.CompareTag("Abigail_Object") && sister_can_move)
                {
                    sound_script.PlaySound("VR_SOUNDFX");
                    // The agent walks to the hit object's own position rather than to a spawn
                    // point.
                    sister.SetDestination(hit.transform.position);
                    hit.transform.gameObject.SendMessage("Activate", SendMessageOptions.DontRequireReceiver); //send message to asset
                }
                //Player Object
                if (hit.transform.gameObject.CompareTag("Player_Object"))
                {
                    //Player Object Description Object
                    hit.transform.gameObject.SendMessage("Activate", SendMessageOptions.DontRequireReceiver); //send message to activate description
                }
                //menu object
                if (hit.transform.gameObject.CompareTag("Menu"))
                {
                    sound_script.PlaySound("VR_SOUNDFX");
                    hit.transform.gameObject.SendMessage("Activate", SendMessageOptions.DontRequireReceiver); //send message to activate description
                }
            }
        }
    }
}
