/*
 * When a Hand-tagged collider enters this trigger, every object in to_enable is activated, every
 * object in to_disable is deactivated, and then panel_manager turns to the next panel. Activate
 * runs the same three steps without needing a trigger.
 */
using System.Collections.Generic;
using UnityEngine;

public class Book_Touch : MonoBehaviour
{
    public Panel_Manager panel_manager;
    public List<GameObject> to_enable = new List<GameObject>();
    public List<GameObject> to_disable = new List<GameObject>();


    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Hand")
        {
            for (int i = 0; i < to_enable.Count; i++)
            {
                to_enable[i].SetActive(true);

            }
            // Disabling runs after enabling, so an object listed in both lists ends up inactive.
            for(int i = 0; i < to_disable.Count; i++)
            {
                to_disable[i].SetActive(false);
            }
            panel_manager.turn_next_panel();
        }
    }

    void Activate()
    {
        for (int i = 0; i < to_enable.Count; i++)
        {
            to_enable[i].SetActive(true);

        }
        for (int i = 0; i < to_disable.Count; i++)
        {
            to_disable[i].SetActive(false);
        }
        panel_manager.turn_next_panel();

    }




}
