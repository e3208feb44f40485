/*
 * Each time this object is enabled, activates every object in to_enable and then deactivates every
 * object in to_disable, so an object in both lists ends up inactive.
 */
using System.Collections.Generic;
using UnityEngine;

public class On_Enable_Toggle : MonoBehaviour
{
    public List<GameObject> to_enable = new List<GameObject>();
    public List<GameObject> to_disable = new List<GameObject>();

    private void OnEnable()
    {
        for(int i = 0; i < to_enable.Count; i++)
        {
            to_enable[i].SetActive(true);
        }
        for(int j = 0; j < to_disable.Count; j++)
        {
            to_disable[j].SetActive(false);
        }
    }
}
