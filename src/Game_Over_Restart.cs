/*
 * Restarts play from the game-over screen. Update finds the Panel_Manager and Spawn_Manager on the
 * "Panel_System" object. Activate then shows Abigail, sets the panels back to 8, 9 and 10, hides
 * the game-over child and spawns again. Activate needs Update to have run at least once so that
 * both references are set.
 */
using UnityEngine;

public class Game_Over_Restart : MonoBehaviour
{
    public GameObject next_panel_star_on;
    public GameObject next_panel_star_off;
    public GameObject Abigail;
    public GameObject game_system;
    public GameObject game_over_child;

    Transform abigail_transform;    

    Panel_Manager panel_system;
    Spawn_Manager spawn_manager;

    public void Activate()
    {
        Abigail.SetActive(true);
        panel_system.previous_panel = 8;
        panel_system.current_panel = 9;
        panel_system.next_panel = 10;
        panel_system.enable_page();
        next_panel_star_on.SetActive(true);
        game_over_child.SetActive(false);
        spawn_manager.Spawner(0, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if(!panel_system)
        {
            if (!game_system) game_system = GameObject.FindGameObjectWithTag("Panel_System");
            panel_system = game_system.GetComponent<Panel_Manager>();
            spawn_manager = game_system.GetComponent<Spawn_Manager>();
        }
    }

    void Start()
    {

    }
}
