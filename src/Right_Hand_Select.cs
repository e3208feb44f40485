/*
 * Drives the right-hand pointer. Each frame a 200-unit ray is cast along this object's forward
 * axis. The point_end marker is moved to the hit point or hidden, and Hover is sent to whatever is
 * hit. A trigger press past half pull, once per press, dispatches by the hit object's tag. Panel
 * turners and Abigail objects also send the sister's NavMeshAgent somewhere, but only while
 * sister_can_move is true. Menu, pause and volume hits play a sound and send Activate. Pause hits
 * also work out which material was struck. Other components flip sister_can_move to lock and
 * unlock movement.
 */
using System;
using UnityEngine;
using UnityEngine.AI;

public class Right_Hand_Select : MonoBehaviour {
	private GameObject panel_system;
	private SoundManager sound_script;
	private Spawn_Manager respawn_script;
	public GameObject point_end;
	/// <summary>
	/// Public, but Start replaces it with the agent on the Abigail-tagged object.
	/// </summary>
	public NavMeshAgent sister;
	/// <summary>
	/// Latch so a held trigger fires once; a new press needs the axis back at or below 0.5.
	/// </summary>
	private bool confirm_released = true;
	/// <summary>
	/// Gates every tag branch that moves the sister; Set_Abigail_Target, Single_Puzzle_Manager and
	/// the pull tab scripts write it.
	/// </summary>
	public bool sister_can_move = true;

	// Use this for initialization
	void Start () 
	{
		// If a tagged object is missing, the exception is logged and every field after the failing
		// lookup stays unassigned.
		try
		{
			sister = GameObject.FindWithTag("Abigail").GetComponent<NavMeshAgent>();
			panel_system = GameObject.FindWithTag("Panel_System");

            respawn_script = panel_system.GetComponent<Spawn_Manager>();
            sound_script = GameObject.FindWithTag("Music_System").GetComponent<SoundManager>();
        }
        catch (NullReferenceException e) { Debug.Log(e);}
	}


	// Update is called once per frame
	void Update () 
	{
        // Polls controller state so the Get calls below read this frame's input.
        OVRInput.Update();
        // if it is meant to be used (in code)
        if (!GetComponent<SphereCollider>().enabled)
        {
            // With the SphereCollider disabled the whole frame is skipped, including moving or
            // hiding the marker.
            return;
        }
        // Half-pull is the threshold; the trigger must go back to 0.5 or below before another
        // press counts, so holding it fires once. Release is seen whether or not the ray hits.
        if (OVRInput.Get(OVRInput.RawAxis1D.RIndexTrigger,OVRInput.Controller.Active) <= .5f)
        {
            confirm_released = true;
        }
        // makes a ray trace in editor for manual debugging
        Debug.DrawRay  (transform.position, transform.forward * 200, Color.green);

        // creates raycast hit point
        RaycastHit hit;

        // Hits beyond 200 units count as misses, and the marker is hidden.
        if (Physics.Raycast(transform.position, transform.forward, out hit, 200)) {

            // if an object has been hit
            point_end.SetActive(true);

            // move to object
            point_end.transform.position = hit.point;
            // DontRequireReceiver lets objects without a Hover method be hit silently.
            hit.transform.gameObject.SendMessage("Hover", SendMessageOptions.DontRequireReceiver);

            // The proper interaction script is the looking for the tag of the object-
            if (OVRInput.Get(OVRInput.RawAxis1D.RIndexTrigger, OVRInput.Controller.Active) > .5f && confirm_released == true)
            {
                confirm_released = false;

                if (hit.transform.gameObject.CompareTag("Panel_Turner_Next") && sister_can_move == true)
                {
                    sound_script.PlaySound("VR_SOUNDFX");
                    // Spawner 1 serves the next-panel turner and spawner 0 the previous one.
                    sister.SetDestination(respawn_script.SpawnerLocation(1));
                    hit.transform.gameObject.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
                }

                if (hit.transform.gameObject.CompareTag("Panel_Turner_Prev") && sister_can_move == true)
                {
                    sound_script.PlaySound("VR_SOUNDFX");
                    sister.SetDestination(respawn_script.SpawnerLocation(0));
                    hit.transform.gameObject.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
                }

                // button/twig activation check
                if (hit.transform.gameObject.CompareTag("Abigail_Object") && sister_can_move == true)
                {
                    sound_script.PlaySound("VR_SOUNDFX");
                    sister.SetDestination(hit.transform.position);
                    hit.transform.gameObject.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
                }

                // Player objects ignore sister_can_move, since the sister is not moved.
                if (hit.transform.gameObject.CompareTag("Player_Object"))
                {
                    hit.transform.gameObject.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
                }

                // menu activation check
                if (hit.transform.gameObject.CompareTag("Menu"))
                {
                    sound_script.PlaySound("MENU_CON_SOUNDFX");
                    hit.transform.gameObject.SendMessage("Activate", SendMessageOptions.DontRequireReceiver);
                }

                // pause activation check
                if(hit.transform.gameObject.CompareTag("Pause"))
                {
                    sound_script.PlaySound("MENU_CON_SOUNDFX");
                    // The hit collider is assumed to be a MeshCollider.
                    MeshCollider meshCollider = hit.collider as MeshCollider;
                     
                    Mesh mesh = meshCollider.sharedMesh;

                    // Triangle index times 3 is the position in the mesh's full index list. Each
                    // pass subtracts one submesh's index count until the remainder falls inside a
                    // submesh. Example: submeshes of 30 and 60 indices with triangleIndex 15 give
                    // 45, which passes the first submesh, leaves 15, and stops at submesh 1.
                    int indexHolder = hit.triangleIndex * 3;

                    int submesh_hit;

                    for (submesh_hit = 0; submesh_hit < mesh.subMeshCount; submesh_hit++)
                    {
                       int submesh_index_count = mesh.GetTriangles(submesh_hit).Length;

                        if (submesh_index_count > indexHolder)
                            break;

                        indexHolder -= submesh_index_count;
                    }

                    // The matching material comes from a SkinnedMeshRenderer on the collider's
                    // object and is passed as Activate's argument.
                    var Selected_Mat = meshCollider.GetComponent<SkinnedMeshRenderer>().sharedMaterials[submesh_hit];

                    hit.transform.gameObject.SendMessage("Activate", Selected_Mat , SendMessageOptions.DontRequireReceiver);
                }

                // volume activation check
                if (hit.transform.gameObject.CompareTag("Volume"))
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
