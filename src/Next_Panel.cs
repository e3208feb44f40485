/*
 * After Activate(), turns the book forward once, either when the NavMeshAgent on the object named
 * Abigail comes within buffer of this object's start position, or when a collider named
 * underground stays in this trigger. Both paths call turn_next_panel and then Spawner with 0
 * first; the second argument tells the path apart. Both also clear player_moved, so each Activate
 * yields one turn.
 */
using UnityEngine;
using UnityEngine.AI;

public class Next_Panel : MonoBehaviour
{
    NavMeshAgent abigail;

    Vector3 panel_button_position;

    Panel_Manager panelScript;
    Spawn_Manager RespawnScript;
    Material object_material;

    public bool player_moved;

    public float buffer = 10.0f;

    float abigail_distance = 10.0f;

    // Start is called before the first frame update
    void Start()
    {
        // If a named object is missing, Find returns null and GetComponent throws; the exception
        // is logged and the later lookups are skipped.
        try
        {
            // The check point is captured once, so moving this object later does not move it.
            panel_button_position = GetComponent<Transform>().position;

            abigail = GameObject.Find("Abigail").GetComponent<NavMeshAgent>();

            panelScript = GameObject.Find("Panel_System").GetComponent<Panel_Manager>();
            RespawnScript = GameObject.Find("Panel_System").GetComponent<Spawn_Manager>();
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
            // Runs every frame, so a missing reference logs its NullReferenceException each frame.
            abigail_distance = Vector3.Distance(abigail.transform.position, panel_button_position);

            if (abigail_distance <= buffer && player_moved == true)
            {
                player_moved = false;

                panelScript.turn_next_panel();

                RespawnScript.Spawner(0, 0);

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
        if (col.gameObject.name == "underground" && player_moved == true)
        {
            player_moved = false;
            // The references are fetched again here in case Start's lookups left them null.
            if (!panelScript)
            {
                panelScript = GameObject.Find("Panel_System").GetComponent<Panel_Manager>();
            }
            if (!RespawnScript)
            {
                RespawnScript = GameObject.Find("Panel_System").GetComponent<Spawn_Manager>();
            }
            panelScript.turn_next_panel();
            RespawnScript.Spawner(0, 1);
        }
    }
}
