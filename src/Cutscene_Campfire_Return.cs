/*
 * Once the campfire target has taken its first mob, each Enemy entering this trigger is destroyed,
 * Abigail's in_cutscene flag is cleared and the panel system turns back one panel.
 */
using UnityEngine;

public class Cutscene_Campfire_Return : MonoBehaviour
{

    public Panel_Manager panel_system;
    public Cutscene_Campfire_Target target;
    public Abigail_State abigail_state;
    // Use this for initialization
    void Start()
    {
        // Falls back to the state on the Abigail-tagged object when none is assigned.
        if (abigail_state == null)
        {
            abigail_state = GameObject.FindGameObjectWithTag("Abigail").GetComponent<Abigail_State>();
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Enemy" && target.mob_entered)
        {
            Destroy(other.gameObject);
            abigail_state.in_cutscene = false;
            panel_system.turn_prev_panel();
        }
    }
}
