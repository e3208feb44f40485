/*
 * Moves tab like Pull_Tab, but one step per Activate call. Each call starts a coroutine that reads
 * the mouse axis once, moves the tab one 0.05 step up or down within the range, then waits zero
 * seconds and ends. pulledToEnd and pulledToStart report the ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Pull_Tab_Two : MonoBehaviour
{
    public GameObject tab;

    public bool pull_direction = true;
    public bool rotation;
    public bool reusable = true;

    public float minimum_range;
    public float maximum_range = 1f;

    public float start_position;

    float range_min;
    float range_max;
    float position;

    string axis;
    float alignment;

    Vector3 moveUp;
    Vector3 moveDown;

    // Use this for initialization
    void Start()
    {

        if (rotation)
            axis = "Mouse Y";

        else
            axis = "Mouse X";

        // With pull_direction false, alignment -1 flips the input and the step directions. The
        // negated range times alignment gives back the configured values, so a maximum of 1 is
        // still compared as 1.
        if (pull_direction)
        {
            alignment = 1;
            // Time.deltaTime is read once in Start, so every step uses that frame's value.
            moveUp = Vector3.up * Time.deltaTime * 7;
            moveDown = Vector3.down * Time.deltaTime * 7;
            range_max = maximum_range;
            position = start_position;
            range_min = minimum_range;
        }

        else
        {
            alignment = -1;
            moveUp = Vector3.down * Time.deltaTime * 7;
            moveDown = Vector3.up * Time.deltaTime * 7;
            range_max = -maximum_range;
            position = start_position;
            range_min = -minimum_range;
        }

    }

    void Activate()
    {
        StartCoroutine(OnMouseDrag());
    }

    IEnumerator OnMouseDrag()
    {
        
        
        print("here");
        // If the tab piece is not used for any other instance, this is put on, preventing many uses
        if (!reusable)
        {
            // A non-reusable tab stops responding once position reaches the end.
            if (position < range_max * alignment)
            {
                moveTab(Input.GetAxis(axis) * alignment);
            }
        }

        // Code that triggers tab movement
        else
        {
            moveTab(Input.GetAxis(axis) * alignment);
        }

        yield return new WaitForSeconds(0.0f);
    }

    void moveTab(float mouseMove)
    {
        print(mouseMove);
        if (mouseMove > 0 && position < range_max * alignment)
        {
            tab.transform.Translate(moveUp);
            // Going from start 0 to maximum 1 takes about 20 steps of 0.05.
            position += 0.05f;
        }
        else if (mouseMove < 0 && position > range_min * alignment)
        {
            tab.transform.Translate(moveDown);
            position -= 0.05f;
        }
    }


    public bool pulledToEnd()
    {
        return position >= range_max * alignment;
    }

    public bool pulledToStart()
    {
        return position <= range_min * alignment;
    }
}
