using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Panel_Manager_Old : MonoBehaviour {
    /// <summary>
    /// Hashed once so SetBool does not rehash the parameter name on each turn.
    /// </summary>
    private int book_animator_play_animation = Animator.StringToHash("Play_Animation");    
    public Panel active_panel;
    public Animator book_animator;
    IEnumerator coroutine;
    public int previous_panel = 0;
    public int current_panel = 0;
    public int next_panel = 0;
    public List<GameObject> panels = new List<GameObject>();
    public bool dl = false;

    // Use this for initialization
    public void Start () {
        // find current Panel's script
        active_panel = GameObject.FindWithTag("Panel").GetComponent<Panel>();

        // book's current panel
        current_panel = active_panel.getNum();

        // book's previous and next panel
        previous_panel = current_panel - 1;
        // Only set here; later turns keep previous_panel as the last page left, not current minus
        // one.
        next_panel = current_panel + 1;
    }

    // turn next
    public void turn_next_panel()
    {
        turn_to_page(current_panel + 1);
    }

    // turn previous
    public void turn_prev_panel()
    {
        turn_to_page(current_panel - 1);
    }

    // turn previous
    public void turn_to_previous()
    {
        // Goes back to the page last left, which may not be the adjacent one.
        turn_to_page(previous_panel);
    }

    // turn to a panel based on an index in our panel list
    public void turn_to_page(int panel_num)
    {
        // check to make sure that we are not turning to an invalid number
        if (0 <= panel_num && panel_num < panels.Count)
        {
            // debug message
            if (dl) Debug.Log("PanelManager - Turning to Panel " + panel_num + ".");

            // disable current panel
            disable_page();

            // now properly update our panel indices
            previous_panel = current_panel;
            // Must change after disable_page, which hides panels[current_panel], and before the
            // coroutine, which shows the new index.
            current_panel = panel_num;

            // enable our new panel after 2 seconds
            coroutine = enable_page_after_animation(2);

            //start
            StartCoroutine(coroutine);
        }
        else if (dl) Debug.Log("PanelManager - Turn_To_Page Failed: 'page_num = " + panel_num + " ' is not a valid page.");
    }

    // get our list of panels
    public List<GameObject> getPanels()
    {
        // debug message
        if (dl) Debug.Log("PanelManager - Calling getPanels!");

        return panels;
    }

    // get our current panel count
    public int panel_count()
    {
        // debug message
        if (dl) Debug.Log("PanelManager - Calling getCount!");

        // Returns the current index, not the number of panels.
        return current_panel;
    }

    // get our active panel
    public Panel getActivePanel()
    {
        // debug message
        if (dl) Debug.Log("PanelManager - Calling getActivePanel!");

        return active_panel;
    }

    // enable and disable panels
    public void disable_page()
    {
        // debug message
        if (dl) Debug.Log("PanelManager - Disable: panel " + current_panel);
        panels[current_panel].SetActive(false);
    }

    public void enable_page()
    {
        // debug message
        if (dl) Debug.Log("PanelManager - Activate: panel " + current_panel);
        panels[current_panel].SetActive(true);
    }

    /// <summary>
    /// Holds Play_Animation true for wait_time seconds, then shows the page. A second turn during
    /// the wait starts another coroutine without stopping the first.
    /// </summary>
    IEnumerator enable_page_after_animation(float wait_time)
    {
        book_animator.SetBool(book_animator_play_animation, true);
            yield return new WaitForSeconds(wait_time);
        book_animator.SetBool(book_animator_play_animation, false);
        enable_page();
    }
}
