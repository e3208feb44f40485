/*
 * Records where this object starts, then enables every listed object on each frame it sits at
 * least sensitivity units away from that point.
 */
using System.Collections.Generic;
using UnityEngine;

public class Move_Object_Enable_Object : MonoBehaviour
{

    Transform obj_transform;
    Vector3 starting_position;

    public List<GameObject> to_enable = new List<GameObject>();

    public float sensitivity = 2f;
    public bool stay_enabled = true;

    bool not_triggered = true;

    void Start()
    {
        obj_transform = gameObject.GetComponent<Transform>();
        starting_position = obj_transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (Vector3.Distance(obj_transform.position, starting_position) >= sensitivity && not_triggered)
        {
            for (int i = 0; i < to_enable.Count; i++)
                to_enable[i].SetActive(true);
            // With the default stay_enabled, the list is enabled again every frame. With false, it
            // latches after the first time, for example after a 2.5-unit drag with sensitivity 2.
            if (!stay_enabled)
                not_triggered = false;
        }
    }
}
