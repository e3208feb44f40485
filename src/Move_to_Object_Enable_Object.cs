/*
 * Enables every listed object on each frame Abigail's agent is within sensitivity units of this
 * object. When dl is set, that distance is logged every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Move_to_Object_Enable_Object : MonoBehaviour
{

    public NavMeshAgent abigail;
    public bool dl;
    Transform obj_transform;

    public List<GameObject> to_enable = new List<GameObject>();

    public float sensitivity = 2f;
    public bool stay_enabled = true;

    bool not_triggered = true;

    void Start()
    {
        obj_transform = gameObject.GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        if (dl)
            Debug.Log(Vector3.Distance(obj_transform.position, abigail.transform.position));
        if (Vector3.Distance(obj_transform.position, abigail.transform.position) <= sensitivity && not_triggered)
        {
            for (int i = 0; i < to_enable.Count; i++)
                to_enable[i].SetActive(true);
            // With stay_enabled false, the list is enabled only once. With the default true, it is
            // enabled again on every frame she stays within range, for example within 2 units.
            if (!stay_enabled)
                not_triggered = false;
        }
    }
}
