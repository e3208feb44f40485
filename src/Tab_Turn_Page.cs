using UnityEngine;

public class Tab_Turn_Page : MonoBehaviour
{
    private Pull_Tab_Locked tab_script;
    private Panel_Manager panelScript;
    private Transform location;

    private bool is_open;
    // Start is called before the first frame update
    void Start()
    {
        tab_script = GetComponent<Pull_Tab_Locked>();
        panelScript = GameObject.FindWithTag("Panel_System").GetComponent<Panel_Manager>();
        is_open = false;

    }

    // Update is called once per frame
    void Update()
    {
        // is_open latches, so this component turns at most one page forward.
        if (tab_script.Tab_End() && !is_open)
        {
            panelScript.turn_next_panel();
            is_open = true;
        }
    }
}
