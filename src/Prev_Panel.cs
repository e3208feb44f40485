/*
 * Turns the book back one panel. After Activate(), Abigail's agent coming within buffer of this
 * object's start position calls turn_prev_panel and Spawner(1, 0), once per Activate. A collider
 * named underground staying in the trigger calls turn_prev_panel and Spawner(1, 1) on every
 * physics step it remains, with no Activate needed.
 */
using UnityEngine.AI;
using UnityEngine;

public class Prev_Panel : MonoBehaviour
{
    NavMeshAgent abigail;

    Vector3 panel_button_position;

    Panel_Manager panelScript;
    Spawn_Manager RespawnScript;

    public bool player_moved;

    public float buffer = 10.0f;

    float abigail_distance = 10.0f;

    // Start is called before the first frame update
    void Start()
    {
        try
        {
            panel_button_position = GetComponent<Transform>().position;

            abigail = GameObject.FindWithTag("Abigail").GetComponent<NavMeshAgent>();

            panelScript = GameObject.FindWithTag("Panel_System").GetComponent<Panel_Manager>();
            RespawnScript = GameObject.FindWithTag("Panel_System").GetComponent<Spawn_Manager>();
        }
        catch (System.NullReferenceException e)
        {
            Debug.Log(e);
        }
    }

    public void Activate()
    {
        player_moved = true;
    }

    // Update is called once per frame
    void Update()
    {
        try
        {
            abigail_distance = Vector3.Distance(abigail.transform.position, panel_button_position);

            // Clearing player_moved first makes this branch run once per Activate call.
            if (abigail_distance <= buffer && player_moved == true)
            {
                player_moved = false;
                panelScript.turn_prev_panel();

                RespawnScript.Spawner(1, 0);

            }
            else
            {

            }
        }
        catch (System.NullReferenceException e)
        {
            Debug.Log(e);
        }
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.name == "underground")
        {
            if (!panelScript)
            {
                // The fallback lookups find Panel_System by object name, while Start finds it by
                // tag.
                panelScript = GameObject.Find("Panel_System").GetComponent<Panel_Manager>();
            }
            if (!RespawnScript)
            {
                RespawnScript = GameObject.Find("Panel_System").GetComponent<Spawn_Manager>();
            }
            panelScript.turn_prev_panel();
            RespawnScript.Spawner(1, 1);
        }
    }
}
