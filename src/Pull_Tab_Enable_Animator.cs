/*
 * Switches two lists of Animators according to the sibling Pull_Tab_Locked state. At the tab's
 * end, enable_list is turned on and disable_list off, once. When the tab is at its start and
 * multi_use is set, the switch is reversed and the latch cleared, so the next pull can fire again.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pull_Tab_Enable_Animator : MonoBehaviour
    {

    public List<Animator> enable_list = new List<Animator>();

    public List<Animator> disable_list = new List<Animator>();

    Pull_Tab_Locked tab_script;

    public bool multi_use = true;

    private bool activated;

    // Use this for initialization
    void Start ()
    {
        tab_script = gameObject.GetComponent<Pull_Tab_Locked>();
		}
	
	// Update is called once per frame
	void Update ()
    {
		// The end case is tested first; once activated is set, a tab still at its end falls
		// through to the start test and does nothing more.
		if(tab_script.Tab_End() && !activated)
            {
                for (int i = 0; i < enable_list.Count; i++)
                {
                   enable_list[i].enabled = true;
                }

                for (int i = 0; i < disable_list.Count; i++)
                {
                    disable_list[i].enabled = false;
                }
            activated = true;
        }
        else if (tab_script.Tab_Start() && multi_use)
        {
            for (int i = 0; i < disable_list.Count; i++)
            {
                disable_list[i].enabled = true;
            }

            for (int i = 0; i < enable_list.Count; i++)
            {
                enable_list[i].enabled = false;
            }
            // With multi_use false this line is never reached, so the lists switch only once.
            activated = false;
        }
    }
}
