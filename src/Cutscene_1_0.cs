/*
 * Cutscene without lights. Abigail entering warps her to the chest spawn point and enables the
 * spawner, and each Enemy entering is counted and destroyed. After the third, Update restores her
 * scale, turns to the next panel, warps her to spawn_transform and enables the Abby_Turns_Panel on
 * this object, once.
 */
using UnityEngine;
using UnityEngine.AI;

public class Cutscene_1_0 : MonoBehaviour
{
    [SerializeField]
    public Mob_Spawner my_spawner;

    public GameObject abigail;

    public Transform spawn_transform;
    NavMeshAgent abigail_agent;
    Panel_Manager panel_manager;

    Abby_Turns_Panel abby_turn_script;
    bool cutscene_played;
    Transform chest_transform;
    int num_mobs;

    // Use this for initialization
    void Start()
    {
        // Fetched from this object so it can be switched on when the cutscene ends.
        abby_turn_script = GetComponent<Abby_Turns_Panel>();
        abigail = GameObject.Find("Abigail");
        chest_transform = GameObject.Find("Chest_Spawn_Left").transform;
        panel_manager = GameObject.Find("Panel_System").GetComponent<Panel_Manager>();

        if (abigail != null)
        {
            abigail_agent = abigail.GetComponent<NavMeshAgent>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // With three mobs needed, the first two entries only raise num_mobs.
        if (!cutscene_played && num_mobs >= 3)
        {
            abigail.transform.localScale = new Vector3(3, 4, 3);
            panel_manager.turn_next_panel();
            
            abigail_agent.Warp(spawn_transform.position);
            abby_turn_script.enabled = true;
            cutscene_played = true;

        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Abigail")
        {
            abigail_agent.Warp(chest_transform.position);
            my_spawner.enabled = true;
        }
        if (other.tag == "Enemy")
        {
            num_mobs++;
            Destroy(other.gameObject);
        }
    }
}
