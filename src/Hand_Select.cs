/*
 * Turns a hand's forward ray into a pointer. Each frame it casts up to 100 units, places point_end
 * at the hit, sends Hover to the object hit, and on a fresh press of the secondary index trigger
 * sends Activate, with a sound for most tags. Panel turner hits also send the NavMeshAgent to
 * spawner location 1 or 0, and Abigail_Object hits send it to the object, but only while
 * sister_can_move is true.
 */
using UnityEngine;

public class Hand_Select : MonoBehaviour
{
    GameObject panel_system;
    SoundManager sound_script;
    Spawn_Manager respawn_script;

    public GameObject point_end;
    public UnityEngine.AI.NavMeshAgent sister;
    public bool sister_can_move = true;
    bool confirm_released = true;
    // Use this for initialization

    void Start()
    {
        // A missing tagged object throws on the chained call and is only logged; any fields after
        // the failure stay unset.
        try
        {
            sister = GameObject.FindWithTag("Abigail").GetComponent<UnityEngine.AI.NavMeshAgent>();
            panel_system = GameObject.FindWithTag("Panel_System");
            respawn_script = panel_system.GetComponent<Spawn_Manager>();
            sound_script = GameObject.FindWithTag("Music_System").GetComponent<SoundManager>();
        }
        catch (System.NullReferenceException e)
        {
            Debug.Log(e);
        }
    }

    // Update is called once per frame
    void Update()
    {
        OVRInput.Update();

        // With the sphere collider off, the hand does nothing and point_end keeps its last state.
        if (!GetComponent<SphereCollider>().enabled)
        {
            return;
        }
        RaycastHit hit;

        // confirm_released rearms only when the trigger drops to 0.5 or below. For example, a
        // trigger held at 0.8 fires one Activate, not one per frame.
        if (OVRInput.Get(OVRInput.Axis1D.SecondaryIndexTrigger) <= 0.5f)
        {
            confirm_released = true;
        }

        Debug.DrawRay(transform.position, transform.forward * 100, Color.green);

        // Shoots raycast from the hand and returns RaycastHit structure.
        if (Physics.Raycast(transform.position, transform.forward, out hit, 100.0f))
        {
            point_end.SetActive(true);
            point_end.transform.position = hit.point;

            hit.transform.gameObject.SendMessage("Hover", SendMessageOptions.DontRequireReceiver);


            if (OVRInput.Get(OVRInput.Axis1D.SecondaryIndexTrigger) > 0.5f && confirm_released)
            {
                confirm_released = false;

                // These are separate ifs, but an object has one tag, so at most one branch runs
                // per press.
                if (hit.transform.gameObject.CompareTag("Panel_Turner_Next") && sister_can_move == true)
                {


                    sound_script.PlaySound("VR_SOUNDFX");

                    sister.SetDestination(respawn_script.SpawnerLocation(1));

                    hit.transform.gameObject.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
                }
                if (hit.transform.gameObject.CompareTag("Panel_Turner_Prev") && sister_can_move == true)
                {


                    sound_script.PlaySound("VR_SOUNDFX");

                    sister.SetDestination(respawn_script.SpawnerLocation(0));

                    hit.transform.gameObject.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
                }
                if (hit.transform.gameObject.CompareTag("Abigail_Object") && sister_can_move == true)
                {


                    sound_script.PlaySound("VR_SOUNDFX");

                    sister.SetDestination(hit.transform.position);

                    hit.transform.gameObject.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
                }
                // Player_Object hits activate with no sound and ignore sister_can_move.
                if (hit.transform.gameObject.CompareTag("Player_Object"))
                {

                    hit.transform.gameObject.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
                }
                if (hit.transform.gameObject.CompareTag("Menu"))
                {


                    sound_script.PlaySound("VR_SOUNDFX");

                    hit.transform.gameObject.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
                }


            }
        }
        else
        {
            point_end.SetActive(false);
        }
    }
}
