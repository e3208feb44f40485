/*
 * Watches the Pull_Tab_Locked on this object. At the tab's end, it enables enable_list and
 * disables disable_list once; back at the start, with multi_use set, it reverses both lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pull_Tab_Enable_Disable : MonoBehaviour
{
    Pull_Tab_Locked tab_script;
    /// <summary>
    /// Latches the end actions so they run on the first end frame only.
    /// </summary>
    bool activated;

    public List<GameObject> enable_list = new List<GameObject>();
    public List<GameObject> disable_list = new List<GameObject>();

    public bool multi_use = true;

    // Start is called before the first frame update
    void Start()
    {
        tab_script = gameObject.GetComponent<Pull_Tab_Locked>();
    }

    // Update is called once per frame
    void Update()
    {
        if (tab_script.Tab_End() && !activated)
        {
            for (int i = 0; i < enable_list.Count; i++)
            {
                enable_list[i].SetActive(true);
            }

            for (int j = 0; j < disable_list.Count; j++)
            {
                disable_list[j].SetActive(false);
            }

            activated = true;
        }
        else if (tab_script.Tab_Start() && multi_use)
        {
            // Runs every frame the tab sits at its start and clears the latch, so the next pull
            // fires again.
            for (int j = 0; j < disable_list.Count; j++)
            {
                disable_list[j].SetActive(true);
            }

            for (int i = 0; i < enable_list.Count; i++)
            {
                enable_list[i].SetActive(false);
            }

            activated = false;
        }
    }
}
