/*
 * Each frame, measures how far the object is from its home point: the start position, or
 * parent_for_location's current position when that is set. Past return_distance it puts the object
 * back there with the original rotation and clears both Rigidbody velocities.
 */
using UnityEngine;

public class Restart_Position_After_Distance : MonoBehaviour {

    /// <summary>
    /// World units, compared strictly: with 100, a distance of 100.5 resets the object but exactly
    /// 100 does not.
    /// </summary>
    public float return_distance = 100;

    private Vector3 original_position;
    private Vector3 original_rotation;

    private Rigidbody rb;

    //check to see if the object is attached to a boat
    [Tooltip("Object to get Transform from. If there is no parent object, it'll use this object's original location.")]
    public GameObject parent_for_location;

    // Use this for initialization
    void Start ()
    {
        rb = gameObject.GetComponent<Rigidbody>();

        // With a parent set, no start position is stored, since the parent's position is used
        // instead.
        if (parent_for_location == null)
        {
            original_position = gameObject.transform.position;
        }

        original_rotation = gameObject.transform.rotation.eulerAngles;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (parent_for_location == null)
        {
            if (Vector3.Distance(gameObject.transform.position, original_position) > return_distance)
            {
                gameObject.transform.position = original_position;
                gameObject.transform.eulerAngles = original_rotation;

                rb.velocity = Vector3.zero;
                rb.angularVelocity = Vector3.zero;
            }
        }
        else
        {
            // The home point follows the parent, so moving the parent moves where the object
            // returns to.
            if (Vector3.Distance(gameObject.transform.position, parent_for_location.transform.position) > return_distance)
            {
                gameObject.transform.position = parent_for_location.transform.position;
                gameObject.transform.eulerAngles = original_rotation;

                rb.velocity = Vector3.zero;
                rb.angularVelocity = Vector3.zero;
            }
        }
    }
}
