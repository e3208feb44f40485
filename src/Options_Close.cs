using UnityEngine;

public class Options_Close : MonoBehaviour
{
    GameObject options_page;
    Panel_Manager panel_manager;
    public GameObject pause_object;
    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find only finds active objects, so Options_Page must be active when Start
        // runs.
        options_page = GameObject.Find("Options_Page");
        panel_manager = GameObject.FindGameObjectWithTag("Panel_System").GetComponent<Panel_Manager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void Activate()
    {
        options_page.SetActive(false);
        // The pause object is shown on every panel except index 1.
        if (panel_manager.current_panel != 1)
        {
            pause_object.SetActive(true);
        }
        
    }
}
