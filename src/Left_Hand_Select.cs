/*
 * Left-hand version of the ray pointer. It reads the raw left index trigger, casts up to 200
 * units, uses a menu sound for Menu hits and adds Pause and Volume targets. A Pause hit works out
 * which material of the hit mesh was pointed at and passes it along with Activate. sister_can_move
 * gates the movement branches, and other scripts clear it to lock movement from this hand.
 */
using UnityEngine;

public class Left_Hand_Select : MonoBehaviour {
    GameObject panel_system;
    SoundManager sound_script;
    Spawn_Manager respawn_script;
    bool confirm_released = true;

    public GameObject point_end;
    public UnityEngine.AI.NavMeshAgent sister;
    public bool sister_can_move = true;
	// Use this for initialization
	void Start () {
        // Lookups fail softly: a missing tagged object is logged, and any fields after the failure
        // stay unset.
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
	void Update () {
        OVRInput.Update();

        // Disabling the sphere collider switches the pointer off entirely.
        if (!GetComponent<SphereCollider>().enabled)
        {
            return;
        }
        RaycastHit hit;

        // Release is seen whether or not the ray hits something.
        if (OVRInput.Get(OVRInput.RawAxis1D.LIndexTrigger) <= 0.5f)
        {
            confirm_released = true;
        }

        Debug.DrawRay(transform.position, transform.forward * 200, Color.green);

        // Shoots raycast from the hand and returns RaycastHit structure.
        if (Physics.Raycast(transform.position, transform.forward, out hit, 200.0f))
        {
            point_end.SetActive(true);
            point_end.transform.position = hit.point;

            hit.transform.gameObject.SendMessage("Hover", SendMessageOptions.DontRequireReceiver);

            // Fires once per press: confirm_released is cleared here and set again only when the
            // trigger falls to 0.5 or below, so 0.9 held for many frames gives one Activate.
            if (OVRInput.Get(OVRInput.RawAxis1D.LIndexTrigger) > 0.5f && confirm_released)
            {
                confirm_released = false;

                // Panel turners steer the agent to spawner 1 (next) or 0 (previous) before
                // activating; all three movement branches are skipped while sister_can_move is
                // false.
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
                if (hit.transform.gameObject.CompareTag("Player_Object"))
                {

                    hit.transform.gameObject.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
                }
                if (hit.transform.gameObject.CompareTag("Menu"))
                {


                        sound_script.PlaySound("MENU_CON_SOUNDFX");

                    hit.transform.gameObject.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
                }
                if (hit.transform.gameObject.CompareTag("Pause"))
                {


                       sound_script.PlaySound("MENU_CON_SOUNDFX");

                    // The object you hit is a mesh collider
                    MeshCollider collider = hit.collider as MeshCollider;

                    // The mesh itself
                    Mesh mesh = collider.sharedMesh;

                    // Taking care of result index
                    int index = hit.triangleIndex * 3;

                    int subMeshIndex = 0;
                    // Walks the submeshes, subtracting each one's index count until the position
                    // falls inside one. Example: with submeshes of 30 and 60 indices and triangle
                    // 12, the index is 36; 30 is not above 36, so 6 remains and submesh 1 is
                    // chosen.
                    while (subMeshIndex < mesh.subMeshCount)
                    {
                        int indexCount = mesh.GetTriangles(subMeshIndex).Length;

                        if (indexCount > index)
                        {
                            break;
                        }

                        index -= indexCount;
                        subMeshIndex++;
                    }

                    // Material N of the renderer goes with submesh N, so this is the material
                    // drawn where the ray hit, and it is sent as the Activate argument.
                    Material mat = collider.GetComponent<SkinnedMeshRenderer>().sharedMaterials[subMeshIndex];
                    hit.transform.gameObject.SendMessage("Activate", mat, SendMessageOptions.DontRequireReceiver);
                }
                // Volume hits play the standard sound rather than the menu one.
                if (hit.transform.gameObject.CompareTag("Volume"))
                {


                        sound_script.PlaySound("VR_SOUNDFX");

                    hit.transform.gameObject.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
                }

            }
        }else
        {
            point_end.SetActive(false);
        }
    }
}
