/*
 * Owns the ordered list of book panels and switches which one is shown. turn_to_page records the
 * old and new indices, plays both particle systems and then changes panels. For targets 0 to 2 it
 * swaps them at once; otherwise a coroutine plays a forward or backward page-turn animation,
 * flattens Abigail, waits half a second and then enables the new panel. Other scripts read
 * current_panel and page_turning, and dl turns on debug logging.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Panel_Manager : MonoBehaviour
{
    public ParticleSystem first_PS;

    public ParticleSystem second_PS;

    public GameObject abigail;

    public bool page_turning;

    /// <summary>
    /// List order defines page order; turn_next_panel and turn_prev_panel move by one index.
    /// </summary>
    public List<GameObject> panels = new List<GameObject>();

    public SkinnedMeshRenderer book_page_renderer;

    public Animator book_animator;

    public Panel active_panel;

    IEnumerator coroutine;

    private int book_animator_go_back = Animator.StringToHash("Go_Back");

    private int book_animator_play_animation = Animator.StringToHash("Play_Animation");

    /// <summary>
    /// Changed only by turn_to_page; previous_panel is the page left on the last successful turn.
    /// </summary>
    public int previous_panel;
    public int current_panel;
    public int next_panel;

    public bool dl;

    Abigail_State abigail_state;

    public void Start()
    {
        // Needs a scene object named Abigail carrying an Abigail_State, or these lines throw.
        abigail = GameObject.Find("Abigail");
        abigail_state = abigail.GetComponent<Abigail_State>();
        page_turning = false;
    }


    // Go to next panel OR prev panel.
    public void turn_next_panel()
    {
        turn_to_page(current_panel + 1);
    }

    public void turn_prev_panel()
    {
        turn_to_page(current_panel - 1);
    }

    /// <summary>
    /// Two calls in a row swap between the last two pages, because each turn overwrites
    /// previous_panel with the page being left.
    /// </summary>
    public void turn_to_previous()
    {
        turn_to_page(previous_panel);
    }


    public void turn_to_page(int panel_num)
    {
        // An out-of-range target, such as turning forward from the last panel, changes nothing and
        // only logs when dl is set.
        if (panel_num >= 0 && panel_num < panels.Count)
        {
            if (dl)
            {
                Debug.Log("PanelManager - Turning to Panel " + panel_num + ".");
            }

            previous_panel = current_panel;
            current_panel = panel_num;
            first_PS.Play();
            second_PS.Play();

            // Example: from 4 to 3 plays the back animation since 3 is less than 4, and from 2 to
            // 3 plays forward. Targets 0 to 2 swap with no animation, even when going from 3 to 2.
            if (current_panel > 2)
            {
                if (panel_num < previous_panel) 
                {
                    coroutine = enable_prev_page_after_animation(0.5f);
                }
                else
                {
                    coroutine = enable_next_page_after_animation(0.5f);
                }
                // Each call starts a new coroutine without stopping any earlier one; each enables
                // whatever current_panel holds when its wait ends.
                StartCoroutine(coroutine);
            }
            else
            {
                if (dl)
                {
                    Debug.Log("PanelManager - Disable: panel " + previous_panel);
                }
                panels[previous_panel].SetActive(false);
                enable_page();
            }

        }
        else
        {
            if (dl)
            {
                Debug.Log("PanelManager - Turn_To_Page Failed: 'page_num = " + panel_num + " ' is not a valid page.");
            }
        }
    }

    public List<GameObject> getPanels()
    {
        if (dl)
        {
            Debug.Log("PanelManager - Calling getPanels!");
        }
        return panels;
    }

    /// <summary>
    /// Returns the current panel index, not the size of panels.
    /// </summary>
    public int panel_count()
    {
        if (dl)
        {
            Debug.Log("PanelManager - Calling getCount!");
        }
        return current_panel;

    }

    public Panel getActivePanel()
    {
        if (dl)
        {
            Debug.Log("PanelManager - Calling getActivePanel!");
        }
        return active_panel;
    }

    /// <summary>
    /// No bounds check, so current_panel must be a valid index into panels.
    /// </summary>
    public void disable_page()
    {
        if (dl)
        {
            Debug.Log("PanelManager - Disable: panel " + current_panel);
        }
        panels[current_panel].SetActive(false);
    }

    public void enable_page()
    {
        if (dl)
        {
            Debug.Log("PanelManager - Activate: panel " + current_panel);
        }
        panels[current_panel].SetActive(true);
    }

    // Executed in current attempt to trigger the book animation.
    private System.Collections.IEnumerator enable_prev_page_after_animation(float wait_time)
    {
        book_page_renderer.enabled = true;
        if (!abigail_state.in_cutscene)
        {
            // A z scale of 0 flattens Abigail during the turn; afterwards she is set to the fixed
            // scale (3, 4, 3), not her earlier scale. Both steps are skipped during a cutscene.
            abigail.transform.localScale = new Vector3(3, 4, 0);
        }
        panels[previous_panel].SetActive(false);
        book_animator.SetBool(book_animator_go_back, true);

        // page_turning stays true for the wait so other scripts can poll it.
        page_turning = true;
        yield return new WaitForSeconds(wait_time);

        book_animator.SetBool(book_animator_go_back, false);
        book_page_renderer.enabled = false;
        if (!abigail_state.in_cutscene)
        {
            abigail.transform.localScale = new Vector3(3, 4, 3);
        }
        page_turning = false;

        if (dl)
        {
            Debug.Log("PanelManager - Disable: panel " + previous_panel);
        }
        // Shows the panel current_panel holds after the wait, which a later turn may have changed.
        enable_page();
    }

    private System.Collections.IEnumerator enable_next_page_after_animation(float wait_time)
    {
        book_page_renderer.enabled = true;
        if (!abigail_state.in_cutscene)
        {
            abigail.transform.localScale = new Vector3(3, 4, 0);
        }
        panels[previous_panel].SetActive(false);
        book_animator.SetBool(book_animator_play_animation, true);

        page_turning = true;
        yield return new WaitForSeconds(wait_time);

        book_animator.SetBool(book_animator_play_animation, false);
        book_page_renderer.enabled = false;
        if (!abigail_state.in_cutscene)
        {
            abigail.transform.localScale = new Vector3(3, 4, 3);
        }
        page_turning = false;

        if (dl)
        {
            Debug.Log("PanelManager - Disable: panel " + previous_panel);
        }
        enable_page();


    }
}
