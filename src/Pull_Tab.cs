/*
 * Moves tab in fixed steps while the mouse drags this object, tracking a position that changes by
 * 0.05 per step between the minimum and maximum range. pulledToEnd and pulledToStart report when
 * it reaches either end.
 */
using UnityEngine;

public class Pull_Tab : MonoBehaviour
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

        // A false pull_direction negates the range values and the step directions.
        if(pull_direction)
        {
            alignment = 1;
            // The step vectors use Time.deltaTime from the first frame, so every later step moves
            // the tab the same distance.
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
            // Negating the range and multiplying by alignment -1 cancel out: with maximum 1 and
            // minimum 0, the checks still compare position against 1 and 0. Only the input sign
            // and the step directions flip.
            range_max = -maximum_range;
            position = start_position;
            range_min = -minimum_range;
        }

    }

    void OnMouseDrag()
    {
       
        // If the tab piece is not used for any other instance, this is put on, preventing many uses
        if (!reusable)
        {
            // Once position reaches the end, a non-reusable tab ignores every further drag, so it
            // stays pulled.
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

    }

    void moveTab(float mouseMove)
    {
        print(mouseMove);
        if (mouseMove > 0 && position < range_max * alignment)
        {
            tab.transform.Translate(moveUp);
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
