/*
 * Same cutscene flow with one spawner. Abigail entering warps her to the chest spawn point and
 * enables the spawner, and each Enemy entering is counted and destroyed. After the first, Update
 * restores her scale, starts the room lights fading on, turns to the next panel and warps her to
 * spawn_transform. cutscene_played keeps that ending to a single run.
 */
using UnityEngine;
using UnityEngine.AI;

public class Cutscene_0_5 : MonoBehaviour
{
    public Cutscene_Light_Toggle room_lights;

    [SerializeField]
    public Mob_Spawner my_spawner;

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
        if (!cutscene_played && num_mobs >= 1)
        {
            abigail.transform.localScale = new Vector3(3, 4, 3);
            // TurnOnLights waits ten seconds before its fade begins.
            room_lights.TurnOnLights();
            panel_manager.turn_next_panel();

            abigail_agent.Warp(spawn_transform.position);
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
