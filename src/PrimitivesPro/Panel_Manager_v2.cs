/*
 * Shows one panel at a time from a list of GameObjects, like pages of a book. Start reads the
 * starting index from the Panel component on the object tagged "Panel". Each turn hides the
 * current panel, records it as previous, sets the book Animator's bool, waits two seconds in a
 * coroutine, then clears the bool and shows the new panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace PrimitivesPro{
     public struct Pair<T0, T1>{
      public T0 p0;
      public T1 p1;
      public Pair (T0 p0, T1 p1) { this.p0 = p0; this.p1 = p1; }
    }
}
public class Panel_Manager_v2 : MonoBehaviour{
    
    public List<GameObject> panels = new List<GameObject>();
    public Panel active_panel;

    public Animator book_animator;
    /// <summary>
    /// The hash is computed once so each SetBool call skips a string lookup.
    /// </summary>
    private int book_animator_play_animation = Animator.StringToHash("Play_Animation");

	private IEnumerator coroutine;

	public int previous_panel;
	public int current_panel;
	public int next_panel;

    public bool dl; //debug




	public void Start(){

		active_panel = GameObject.FindWithTag("Panel").GetComponent<Panel>();
		current_panel = active_panel.getNum();
		// At the first or last panel these neighbours can fall outside the list; turn_to_page
		// rejects such indexes.
		previous_panel = current_panel - 1;
		next_panel = current_panel + 1;

	}

	public void turn_next_panel(){
		turn_to_page(current_panel + 1);
	}
	public void turn_prev_panel(){
		turn_to_page(current_panel - 1);
	}
	/// <summary>
	/// Returns to the last visited panel, not index minus one: jumping from 5 to 2 makes this go
	/// back to 5.
	/// </summary>
	public void turn_to_previous(){
		turn_to_page(previous_panel);
	}

    public void turn_to_page(int panel_num){
        if(panel_num >= 0 && panel_num < panels.Count){
            if(dl) { Debug.Log( "PanelManager - Turning to Panel " + panel_num + "."); }
            // Runs before current_panel changes, so the old panel is the one hidden.
            disable_page();
			previous_panel = current_panel;
			current_panel = panel_num;
			
			coroutine = enable_page_after_animation(2);
			StartCoroutine(coroutine);
			
        } else{
			if(dl) { Debug.Log( "PanelManager - Turn_To_Page Failed: 'page_num = " + panel_num + " ' is not a valid page."); }
		}
    }

	public List<GameObject> getPanels(){
		if(dl) { Debug.Log( "PanelManager - Calling getPanels!"); }
		return panels;
	}
	
	public int panel_count(){
		if(dl) { Debug.Log( "PanelManager - Calling getCount!"); }
		return current_panel;
	}

	public Panel getActivePanel(){
		if(dl) { Debug.Log( "PanelManager - Calling getActivePanel!"); }
		return active_panel;
	}
	
	public void disable_page(){
		if(dl) { Debug.Log( "PanelManager - Disable: panel " + (current_panel)); }	
	    panels[current_panel].SetActive (false);
	}

    public void enable_page(){
		if(dl) { Debug.Log( "PanelManager - Activate: panel " + (current_panel)); }	
        panels[current_panel].SetActive (true);
    }

	IEnumerator enable_page_after_animation(float wait_time){
		book_animator.SetBool (book_animator_play_animation, true);
		yield return new WaitForSeconds (wait_time);

		book_animator.SetBool (book_animator_play_animation, false);
		// Reads current_panel when the wait ends, so a later turn started during the wait decides
		// which panel is shown.
		enable_page ();
	}

}
