using UnityEngine;

public class Tab_Action_VR : MonoBehaviour
{
    private Pull_Tab_Locked tab_script;
    private Generic_Behavior_Script behavior_script;

    /// <summary>
    /// Never reset, so only the first time the tab reaches its end fires Behavior.
    /// </summary>
    private bool one_time_trigger = true;

    // Start is called before the first frame update
    void Start()
    {
        tab_script = GetComponent<Pull_Tab_Locked>();
        behavior_script = GetComponent<Generic_Behavior_Script>();
    }

    // Update is called once per frame
    void Update()
    {
        if (tab_script.Tab_End() && one_time_trigger)
        {
            if (behavior_script)
            {
                // Without a Generic_Behavior_Script the latch is still used up.
                behavior_script.Behavior();
            }
            one_time_trigger = false;
        }
    }
}
