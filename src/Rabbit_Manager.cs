using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// On the "RabbitHoles" object: holds the holes in order and moves the sister from a hole to the
/// next one.
/// </summary>
public class Rabbit_Manager : MonoBehaviour
{
    public GameObject sister;
    public List<GameObject> holes = new List<GameObject>();
    public bool sis_travel;
    [Tooltip("How far the sister walks from the hole she came out of before the holes work again.")]
    public float leave_distance = 2f;

    GameObject arrival_hole;

    // Update is called once per frame
    void Update()
    {
        // sis_travel holds until she has left the hole she arrived at, so she does not jump back.
        if (sis_travel && Vector3.Distance(sister.transform.position, arrival_hole.transform.position) > leave_distance)
        {
            sis_travel = false;
        }
    }

    public void RabbitTravel(GameObject hole, bool skip)
    {
        // The last hole leads back to the first.
        arrival_hole = holes[(holes.IndexOf(hole) + 1) % holes.Count];
        if (!skip)
        {
            arrival_hole.SetActive(true);
        }
        sis_travel = true;
        sister.GetComponent<NavMeshAgent>().Warp(arrival_hole.transform.position);
    }
}
