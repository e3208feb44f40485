using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Returns this grabbable object to a home pose once, shortly after Start. Start records the
/// original rotation, and the original position when there is no parent_for_location, then runs
/// Respawn. Respawn waits while the object is held, then places it at the home point with the
/// original rotation and clears the Rigidbody's motion.
/// </summary>
public class Respawn_If_Outside : MonoBehaviour {

    private Vector3 original_position;
    private Vector3 original_rotation;

    //check to see if the object is attached to a boat
    [Tooltip("Object to get Transform from. If there is no parent object, it'll use this object's original location.")]
    public GameObject parent_for_location;

    Coroutine respawn;

    private Rigidbody rb;


    // Use this for initialization
    void Start ()
    {
        rb = gameObject.GetComponent<Rigidbody>();

        // With a parent set, no position is stored; the parent's position is read at respawn time
        // instead.
        if (parent_for_location == null)
        {
            original_position = gameObject.transform.position;
        }

        // Rotation is stored as Euler angles in both cases.
        original_rotation = gameObject.transform.rotation.eulerAngles;

        respawn = StartCoroutine(Respawn());
    }

    private void StartRespawn()
    {
        respawn = StartCoroutine(Respawn());
    }

    private void StopRespawn()
    {
        Debug.Log("stop");
        StopCoroutine(respawn);
    }

    private IEnumerator Respawn()
    {
        //have it start again if object is held in hand
        while (gameObject.GetComponent<OVRGrabbable>().isGrabbed == true)
        {
            // Held state is rechecked every 3 seconds, so after release the reset can lag by up to
            // 3 seconds.
            yield return new WaitForSeconds(3f);
        }

        if (parent_for_location == null)
        {
            gameObject.transform.position = original_position;
            gameObject.transform.eulerAngles = original_rotation;
        }
        else
        {
            gameObject.transform.position = parent_for_location.transform.position;
            gameObject.transform.eulerAngles = original_rotation;
        }

        // Clearing both velocities keeps the object from carrying earlier motion away from the
        // home point.
        rb.velocity = Vector3.zero;
        rb.angularVelocity = Vector3.zero;

        yield return null;
    }
}
