/*
 * Behavior override that walks to_activate in order. Objects tagged Enemy get their Move_To_Target
 * component enabled, and every other object is set active.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enable_Move_To_Target : Generic_Behavior_Script {
    public List<GameObject> to_activate = new List<GameObject>();
    Transform sister_location;
    UnityEngine.AI.NavMeshAgent abigail;

    public Enable_Move_To_Target()
    {
        
    }

    public override void Behavior()
    {
        foreach(GameObject go in to_activate)
        {
            // Enemy objects are not activated here; only their mover script is switched on.
            if(go.tag == "Enemy")
            {
                Move_To_Target script = go.GetComponent<Move_To_Target>();
                script.enabled = true;
            }
            else
            {
                go.SetActive(true);
            }
        }
    }
}
