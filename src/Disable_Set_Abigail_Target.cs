/*
 * Behavior override that switches off the referenced Set_Abigail_Target component whenever the
 * behaviour is run.
 */
using UnityEngine;

public class Disable_Set_Abigail_Target : Generic_Behavior_Script {
    public Set_Abigail_Target abigail_target_script;

    public Disable_Set_Abigail_Target()
    {

    }

    override public void Behavior()
    {
        abigail_target_script.enabled = false;
    }
}
