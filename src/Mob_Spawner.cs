/*
 * Spawns children from spawn_objects one at a time. Each enable restarts a coroutine that waits
 * start_delay, then instantiates the next entry under this object every spawn_delay, wrapping to
 * the first entry when loop_through_list is set. Before each copy it sets the touch, target and
 * chase settings on the list entry itself, so the copy inherits them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Mob_Spawner : MonoBehaviour
{
    public int spawn_object_index;

    public List<GameObject> spawn_objects = new List<GameObject>();

    public bool spawn_enabled = true;

    public bool loop_through_list;

    public float start_delay;
    public float spawn_delay;

    public bool continuous = true;

    public bool enable_touch = true;

    public bool trigger_chase;

    public GameObject target;

    // Start is called before the first frame update
    void Start()
    {
    }

    void OnEnable()
    {
        spawn_object_index = 0;

        // A non-continuous spawner starts only if spawn_enabled is already true. OnDisable clears
        // it, so re-enabling such a spawner needs ToggleSpawn(true) first.
        if (continuous)
        {
            spawn_enabled = true;
        }

        if (spawn_enabled)
        {
            StartCoroutine(spawner());
        }
    }

    void OnDisable()
    {
        // Ends the running loop; OnEnable starts it again from the first entry.
        spawn_enabled = false;
        StopAllCoroutines();
    }

    IEnumerator spawner()
    {
        yield return new WaitForSeconds(start_delay);

        // Without looping, 3 entries with start_delay 2 and spawn_delay 1 spawn at 2, 3 and 4
        // seconds, and the loop ends at 5. ToggleSpawn(false) stops it at the next check.
        while (spawn_enabled && spawn_object_index < spawn_objects.Count)
        {
            GameObject mob = spawn_objects[spawn_object_index];

            Move_To_Target move_script = mob.GetComponent<Move_To_Target>();
            Mob_Touch_Abigail touch_script = mob.GetComponent<Mob_Touch_Abigail>();

            if(touch_script)
            {
                if (enable_touch)
                {
                    touch_script.enabled = true;
                } else
                {
                    touch_script.enabled = false;
                }
            }

            if (target)
                move_script.target = target;

            if (trigger_chase)
                move_script.enabled = true;


            Instantiate(mob, gameObject.transform);

            spawn_object_index++;

            yield return new WaitForSeconds(spawn_delay);

            // Wraps after the last entry, so a looping list of 3 spawns 0, 1, 2, 0, 1, 2, ...
            if (loop_through_list && spawn_object_index >= spawn_objects.Count)
            {
                spawn_object_index = 0;
            }
        }

        yield return null;
    }

    public void ToggleSpawn(bool state)
    {
        spawn_enabled = state;
    }
}
