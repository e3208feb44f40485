/*
 * When Abigail enters, she is warped to the chest spawn point, the spawner is enabled, the
 * mob-door sound is stopped and the door-break sound plays 0.75 seconds later. Each Enemy entering
 * is counted and destroyed; after the first, Update restores her scale, fades the lights on, turns
 * to the next panel and warps her to spawn_transform, once. music_manager must be assigned in the
 * inspector, unlike the lights and panel system found in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Cutscene_0_6 : MonoBehaviour
{
    public Cutscene_Light_Toggle room_lights;

    [SerializeField]
    public Mob_Spawner my_spawner;

    public GameObject abigail;

    public Transform spawn_transform;

    public SoundManager music_manager;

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
            music_manager.StopSound("MOBDOOR_SOUNDFX", false);
            // Each Abigail entry starts its own delayed door-break sound.
            StartCoroutine(DoorBreak());
        }
        if (other.tag == "Enemy")
        {
            num_mobs++;
            Destroy(other.gameObject);
        }
    }

    IEnumerator DoorBreak()
    {
        yield return new WaitForSeconds(0.75f);
        music_manager.PlaySound("DOORBREAK_SOUNDFX");
    }
}
