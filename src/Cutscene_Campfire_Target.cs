/*
 * The first Enemy to enter this trigger is destroyed, the next panel is shown and the Mob_Spawner
 * on this object is enabled. mob_entered then blocks repeats and lets the return trigger act.
 */
using UnityEngine;

public class Cutscene_Campfire_Target : MonoBehaviour
{

    public Panel_Manager panel_system;
    public bool mob_entered;

    Mob_Spawner my_spawner;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
       
        if (other.gameObject.tag == "Enemy" && !mob_entered)
        {
            Destroy(other.gameObject);
            panel_system.turn_next_panel();
            my_spawner = GetComponent<Mob_Spawner>();
            my_spawner.enabled = true;
            mob_entered = true;
        }
    }
}
