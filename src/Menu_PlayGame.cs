/*
 * Menu entry that starts play. Start takes Panel_Manager and Spawn_Manager from the "Panel_System"
 * object. Activate turns to the next panel, spawns with Spawner(0, 0), closes the options page and
 * shows the pause wand when one is assigned. Hover resizes the right-side object and changes its
 * material like the other entries.
 */
using UnityEngine;
using UnityEngine.UI;


public class Menu_PlayGame : MonoBehaviour
{
    public Text menu_text;
    public GameObject right_side_object;
    public GameObject options_page;


    public Menu_Default menu_script;
    public MeshRenderer right_side_renderer;
    public Material right_side_mat;

    GameObject panelSystem;
    Panel_Manager panelScript;

    Spawn_Manager respawnScript;


    Transform location;

    public Pause_Wand pause_wand;

    public Vector3 scale = new Vector3(2.5f, 1f, 0.7f);
    // Start is called before the first frame update
    void Start()
    {
        panelSystem = GameObject.FindWithTag("Panel_System");
        panelScript = panelSystem.GetComponent<Panel_Manager>();
        respawnScript = panelSystem.GetComponent<Spawn_Manager>();

    }

    void Activate()
    {
        panelScript.turn_next_panel();
        respawnScript.Spawner(0, 0);
        options_page.SetActive(false);
        if(pause_wand)
            pause_wand.gameObject.SetActive(true);
    }

    void Hover()
    {

        right_side_object.transform.localScale = scale;
        right_side_renderer.material = right_side_mat;

    }
}
