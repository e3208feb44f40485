/*
 * Runs a two-step dialog once: when this object's Pull_Tab_Locked reports its end, it shows
 * floating text 0, and a coroutine shows text 1 five seconds later.
 */
using UnityEngine;
using System.Collections;

public class Fence_Tab_Controller : MonoBehaviour {

    public Floating_Text_Controller floating_text;

    Pull_Tab_Locked door_tab_script;
    bool next_tab_activated;

    System.Collections.IEnumerator coroutine;

    // Use this for initialization
    void Start() {
        door_tab_script = GetComponent<Pull_Tab_Locked>();
    }
	
	// Update is called once per frame
	void Update () {
        // Tab_End is polled every frame, and next_tab_activated, false by default, keeps later
        // frames from restarting the sequence.
        if (door_tab_script.Tab_End() && !next_tab_activated)
        {
            floating_text.Show_Text_Number(0);
            next_tab_activated = true;

            coroutine = play_next_dialog(5.0f);
            StartCoroutine(coroutine);
        }
            

        
	}

    System.Collections.IEnumerator play_next_dialog(float delay)
    {
        yield return new WaitForSeconds(delay);
        floating_text.Show_Text_Number(1);
    }
}
