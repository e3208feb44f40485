/*
 * Activates every object in to_enable when a collider enters this trigger, optionally only for the
 * Abigail-tagged object, and with one_time set only on the first qualifying entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enter_Collider_Enable_Object : MonoBehaviour
{
    public List<GameObject> to_enable = new List<GameObject>();
    public bool one_time = true;
    public bool abigail_touch_only = true;

    bool replay = true;

    /// <summary>
    /// Example: with both flags true, a non-Abigail collider changes nothing and leaves the trigger
    /// armed, while the first Abigail entry enables the list and disarms it.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (replay)
        {
            if (abigail_touch_only)
            {
                if (other.tag == "Abigail")
                {
                    for(int i = 0; i < to_enable.Count; i++)
                    {
                        to_enable[i].SetActive(true);
                    }
                }
            }
            else
            {
                for (int i = 0; i < to_enable.Count; i++)
                {
                    to_enable[i].SetActive(true);
                }
            }
        }

        // Only a touch that enabled the objects uses up a one-time trigger.
        if (one_time && (!abigail_touch_only || other.tag == "Abigail"))
        {
            replay = false;
        }
    }
}
