/*
 * Snaps this piece onto target_piece in two phases, advanced by both Update and OnMouseOver. In
 * the first, nothing changes until the piece is within match_offset of the target; then gravity is
 * turned off and the position copied. In the second, the piece turns 1 degree about local Y per
 * call until its Y angle is within match_offset, and then the rotation is copied. Because both
 * callbacks advance the steps, hovering the mouse doubles the turn rate.
 */
using UnityEngine;

public class Puzzle_Rotatation : MonoBehaviour {

    public float snap_speed = .1f;

    public Transform target_piece;

    /// <summary>
    /// Used both as a distance in world units and as an angle tolerance in degrees.
    /// </summary>
    public float match_offset;

    bool position_match;

    bool rotation_match;

    private Rigidbody rigid_rigidbody;

    // Use this for initialization
    void Start ()
    {
        rigid_rigidbody = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        print("target position");
        print(target_piece.position);
        print("my position");
        print(transform.position);

        if(position_match == false)
        {
            CheckPosition();
        }
        else if(rotation_match == false)
        {
            // Rotate with Vector3.up adds 1 degree per call about the local Y axis.
            transform.Rotate(Vector3.up);
            CheckRotation();
        }
    }

    private void OnMouseOver()
    {
        if (position_match == false)
        {
            CheckPosition();
        }
        else if (rotation_match == false)
        {
            transform.Rotate(Vector3.up);
            CheckRotation();
        }
    }

    void CheckRotation()
    {
        // Example: target Y of 90 and offset 5 match any own Y from 85 to 95.
        if(transform.eulerAngles.y >= target_piece.eulerAngles.y - match_offset)
        {
            if (transform.eulerAngles.y <= target_piece.eulerAngles.y + match_offset)
            {
                print("setting rotaiton to identity");
                transform.rotation = target_piece.rotation;
                rotation_match = true;
            }
        }
    }

    void CheckPosition()
    {
        if (Vector3.Distance(transform.position, target_piece.position) < match_offset)
        {
            rigid_rigidbody.useGravity = false;

            print("setting position to target");
            transform.position = target_piece.position;
            position_match = true;
            // Rotation is tested at once, so an already aligned piece completes both phases in one
            // call.
            CheckRotation();
        }
    }
}
