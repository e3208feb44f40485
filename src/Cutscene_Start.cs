using UnityEngine;

/// <summary>
/// Counts arriving enemies; at num_mobs it shrinks Abigail and starts the cutscene.
/// </summary>
public class Cutscene_Start : MonoBehaviour
{
    public int num_mobs;
    public GameObject abigail;
    public Abigail_State abigail_state;

    Vector3 old_transform;
    int current_num_mobs;
    bool cutscene_played;

    public Panel_Manager panel_system;

    // Use this for initialization
    void Start()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        // Enemies arriving after the cutscene starts are left alone.
        if (other.gameObject.tag == "Enemy" && !cutscene_played)
        {
            Destroy(other.gameObject);
            Debug.Log("DESTROYED");
            current_num_mobs++;
        }
    }

        
    // Update is called once per frame
    void Update()
    {
        // Runs every frame after the start, enabling the spawner each time and restoring the size
        // once the cutscene has ended.
        if (cutscene_played)
        {
            if (!abigail_state.in_cutscene)
                abigail.transform.localScale = new Vector3(3, 4, 3);
            Mob_Spawner my_mob_spawner = GetComponent<Mob_Spawner>();
            my_mob_spawner.enabled = true;
        }
        // Starts once the count reaches num_mobs; a num_mobs of 0 starts at once.
        if (current_num_mobs >= num_mobs && !cutscene_played)
        {
            
            cutscene_played = true;
            // Scale of 0.01 hides Abigail without disabling her object.
            abigail.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
            abigail_state.in_cutscene = true;
            panel_system.turn_next_panel();
        }
    }
}
