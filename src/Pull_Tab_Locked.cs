/*
 * Keeps a grabbable tab inside a box and reports whether it is pulled to its start or end. Each
 * frame it measures travel along one axis and sets the start and end flags, which hold their value
 * between min_distance and max_distance. It then clamps or pins each axis and resets rotation.
 * Other scripts poll Tab_End() and Tab_Start().
 */
using UnityEngine;

public class Pull_Tab_Locked : MonoBehaviour
{
    public bool lock_x;
    public bool lock_y;
    public bool lock_z;
    public float min_x;
    public float min_y;
    public float min_z;
    public float max_x;
    public float max_y;
    public float max_z;
    public float min_distance;
    public float max_distance;
    public bool stuck_after_max;
    /// <summary>
    /// When set, each axis range reads the other way round: min_* is the upper bound and max_* the
    /// lower bound.
    /// </summary>
    public bool flip_checks;

    bool tab_end;
    /// <summary>
    /// Starts in the start state, so polling scripts see Tab_Start() true before the first Update.
    /// </summary>
    bool tab_start = true;
    Vector3 initial_position;
    Vector3 initial_eulerAngles;

    OVRGrabbable ovr_grab;

    // Start is called before the first frame update
    void Start()
    {
        initial_position = gameObject.transform.position;
        initial_eulerAngles = gameObject.transform.eulerAngles;

        ovr_grab = gameObject.GetComponent<OVRGrabbable>();

        if (dl)
        {
            Debug.Log(transform.parent);
        }
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 pos = gameObject.transform.position;

        float distance;

        // Travel is measured on x if unlocked, else y if unlocked, else z even when locked. The x
        // travel is negated: from x 2 to x 1.5 gives distance 0.5.
        if (!lock_x)
        {
            distance = pos.x - initial_position.x;
            distance *= -1;
        }
        else if (!lock_y)
        {
            distance = pos.y - initial_position.y;
        }
        else
        {
            distance = pos.z - initial_position.z;
        }

        // Distance uses the position before clamping. Between the two limits neither flag changes:
        // with min 0.1 and max 0.5, a distance of 0.3 keeps the last state.
        if (distance <= min_distance)
        {
            tab_start = true;
            tab_end = false;
        }
        else if (distance >= max_distance)
        {
            tab_end = true;
            tab_start = false;
        }

        // If min exceeds max without flip_checks, the second test wins and the axis always ends at
        // max.
        if (lock_x)
        {
            pos.x = initial_position.x;
        }
        else if (flip_checks)
        {
            if (pos.x > min_x)
            {
                pos.x = min_x;
            }
            if (pos.x < max_x)
            {
                pos.x = max_x;
            }
        }
        else
        {
            if (pos.x < min_x)
            {
                pos.x = min_x;
            }
            if (pos.x > max_x)
            {
                pos.x = max_x;
            }
        }

        if (lock_y)
        {
            pos.y = initial_position.y;
        }
        else if (flip_checks)
        {
            if (pos.y > min_y)
            {
                pos.y = min_y;
            }
            if (pos.y < max_y)
            {
                pos.y = max_y;
            }
        }
        else
        {
            if (pos.y < min_y)
            {
                pos.y = min_y;
            }
            if (pos.y > max_y)
            {
                pos.y = max_y;
            }
        }

        if (lock_z)
        {
            pos.z = initial_position.z;
        }
        else if (flip_checks)
        {
            if (pos.z > min_z)
            {
                pos.z = min_z;
            }
            if (pos.z < max_z)
            {
                pos.z = max_z;
            }
        }
        else
        {
            if (pos.z < min_z)
            {
                pos.z = min_z;
            }
            if (pos.z > max_z)
            {
                pos.z = max_z;
            }
        }

        // Writing the clamped position back each frame overrides where the grab moved the tab, and
        // rotation is pinned to its start angles.
        gameObject.transform.position = pos;
        gameObject.transform.eulerAngles = initial_eulerAngles;

        if (tab_end && stuck_after_max)
        {
            // With stuck_after_max, reaching the end removes the OVRGrabbable so the tab can no
            // longer be grabbed.
            Destroy(ovr_grab);
        }

    }

    public bool Tab_End()
    {
        return tab_end;
    }

    public bool Tab_Start()
    {
        return tab_start;
    }

    /// <summary>
    /// When set, Start logs this object's parent.
    /// </summary>
    public bool dl;
}
