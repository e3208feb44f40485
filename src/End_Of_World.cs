/*
 * Runs an effect in stages: StartEndOfWorld activates the first listed object, and NextEndOfWorld
 * activates the rest. After that, Update grows the third and fourth objects. animationComplete is
 * only a flag that AnimationComplete sets.
 */
using UnityEngine;
using System.Collections.Generic;

public class End_Of_World : MonoBehaviour {

    public List<GameObject> end_of_world_ps = new List<GameObject>();
    public bool animationComplete = false;
    bool triggered = false;

    public void StartEndOfWorld()
    {
        end_of_world_ps[0].SetActive(true);
    }

    public void NextEndOfWorld()
    {
        for(int i = 1; i < end_of_world_ps.Count; i++)
        {
            end_of_world_ps[i].SetActive(true);
        }

        triggered = true;
    }

    public void AnimationComplete()
    {
        animationComplete = true;
    }

    private void Update()
    {
        if (triggered)
        {
            // Growth is per frame, not per second, and the list needs at least four entries once
            // triggered.
            end_of_world_ps[2].transform.localScale += new Vector3(0.025f, 0.005f, 0.025f);
            end_of_world_ps[3].transform.localScale += new Vector3(0.025f, 0.005f, 0.025f);
        }
    }
}
