/*
 * Returns from the menu when the door tab is pulled to its end. It shows Abigail and turns to the
 * previous panel once, and end_fired blocks repeats until the tab is back at its start.
 */
using UnityEngine;

public class Return_From_Menu : MonoBehaviour
{
    Pull_Tab_Locked door_tab_script;
    Panel_Manager panelScript;

    bool end_fired;

    public GameObject abigail;


    void Start()
    {

        door_tab_script = this.GetComponent<Pull_Tab_Locked>();
        panelScript = GameObject.FindWithTag("Panel_System").GetComponent<Panel_Manager>();
    }


    void Activate()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(door_tab_script.Tab_End() && !end_fired)
        {
            end_fired = true;
            abigail.SetActive(true);
            panelScript.turn_to_previous();
        }

        if(end_fired && door_tab_script.Tab_Start())
        {
            end_fired = false;
        }

    }
}
