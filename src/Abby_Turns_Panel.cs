/*
 * Each frame while active, asks a Next_Panel on this object to activate, or a Prev_Panel if there
 * is no Next_Panel. With one_time set, disabling the object clears active so the request stops.
 */
using UnityEngine;

public class Abby_Turns_Panel : MonoBehaviour
{
    public bool active;
    public bool one_time = true;

    Next_Panel next_panel_script;
    Prev_Panel prev_panel_script;
    // Start is called before the first frame update
    void Start()
    {
        next_panel_script = GetComponent<Next_Panel>();
        prev_panel_script = GetComponent<Prev_Panel>();
    }
    private void OnDisable()
    {
        if (one_time)
        {
            active = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (active)
        {
            if (next_panel_script)
            {
                next_panel_script.Activate();
            }
            else
            {
                // Reached only when no Next_Panel is on this object, so a Prev_Panel must be
                // present here.
                prev_panel_script.Activate();
            }
        }
    }
}
