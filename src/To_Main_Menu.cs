/*
 * Turns to the menu panel and hides Abigail when the door tab is pulled to its end. Once the tab
 * returns to its start, it shows Abigail and turns back to the previous panel. Nothing happens
 * while the tab is grabbed.
 */
using UnityEngine;

public class To_Main_Menu : MonoBehaviour
{
    public int menu_index;

    Pull_Tab_Locked door_tab_script;

    Panel_Manager panelScript;

    /// <summary>
    /// Starting true means a tab resting at its start when the scene loads does not trigger a
    /// return.
    /// </summary>
    bool start_fired = true;
    bool end_fired;

    public GameObject abigail;

    public GameObject menu_ref;

    OVRGrabbable my_grab_script;


    void Start()
    {
        abigail = GameObject.FindWithTag("Abigail");
        door_tab_script = this.GetComponent<Pull_Tab_Locked>();

        my_grab_script = GetComponent<OVRGrabbable>();

        panelScript = GameObject.FindWithTag("Panel_System").GetComponent<Panel_Manager>();

        // IndexOf gives -1 when menu_ref is not among the panels.
        menu_index = panelScript.panels.IndexOf(menu_ref);

    }


    void Activate()
    {

    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (my_grab_script.isGrabbed)
        {
            print("currently grabbed");
            return;
        }

        if (door_tab_script.Tab_End() && !end_fired)
        {
            end_fired = true;
            start_fired = false;
            abigail.SetActive(false);
            panelScript.turn_to_page(menu_index);
            print("swapping to menu");
        }
        else if (!start_fired && door_tab_script.Tab_Start())
        {
            abigail.SetActive(true);
            end_fired = false;
            start_fired = true;
            panelScript.turn_to_previous();
            print("returning to previous panel");
        }
    }
}
