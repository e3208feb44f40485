/*
 * Runs a cutscene. When Abigail enters this trigger, text 0 is shown, the room lights fade out,
 * she is warped to the chest spawn point and both mob spawners are enabled. Enemies entering are
 * counted and destroyed; after the fourth, Update restores her scale, turns to the next panel and
 * warps her to spawn_transform, once. Start finds the lights, Abigail, the chest spawn and the
 * panel system by tag and by name.
 */
using UnityEngine;
using UnityEngine.AI;

public class Cutscene_0_4 : MonoBehaviour
{
    public Cutscene_Light_Toggle room_lights;
    public Floating_Text_Controller my_floating_text;

    [SerializeField]
    public Mob_Spawner my_spawner;
    [SerializeField]
    public Mob_Spawner my_spawner_1;

    public GameObject abigail;

    public Transform spawn_transform;
    NavMeshAgent abigail_agent;
    Panel_Manager panel_manager;

    bool cutscene_played;
    Transform chest_transform;
    int num_mobs;

    // Use this for initialization
    void Start()
    {

        room_lights = GameObject.FindGameObjectWithTag("Room_Lights").GetComponent<Cutscene_Light_Toggle>();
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
        if (!cutscene_played && num_mobs >= 4)
        {
            abigail.transform.localScale = new Vector3(3, 4, 3);
            panel_manager.turn_next_panel();
           
            // Warp moves the NavMeshAgent itself, so the agent and its transform stay in step at
            // the new point.
            abigail_agent.Warp(spawn_transform.position);
            cutscene_played = true;
            
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Abigail")
        {
            my_floating_text.Show_Text_Number(0);
            room_lights.TurnOffLights();
            abigail_agent.Warp(chest_transform.position);
            my_spawner.enabled = true;
            my_spawner_1.enabled = true;
        }
        if (other.tag == "Enemy")
        {
            num_mobs++;
            Destroy(other.gameObject);
        }
    }
}
