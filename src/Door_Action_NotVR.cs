/*
 * Each frame, mirrors a Pull_Tab's end or start position into the door Animator's Tab_End and
 * Tab_Start booleans. It runs a Generic_Behavior_Script on this object, if any, at the end
 * (trigger_on_open) or at the start (otherwise).
 */
using UnityEngine;

public class Door_Action_NotVR : MonoBehaviour
{
    public Animator door_animator;
    public bool trigger_on_open = true;
    
    // Animator Hashes
    private int door_animator_hash_tab_start = Animator.StringToHash("Tab_Start");
    /// <summary>
    /// Both parameter names are hashed once, so SetBool skips a string lookup on every call.
    /// </summary>
    private int door_animator_hash_tab_end = Animator.StringToHash("Tab_End");

    private Pull_Tab door_tab_script;
    private Generic_Behavior_Script behavior_script;

    // Start is called before the first frame update
    void Start()
    {
        door_tab_script = GetComponent<Pull_Tab>();
        behavior_script = GetComponent<Generic_Behavior_Script>();
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing latches here: while the tab stays at an end, the booleans are set and Behavior()
        // runs again every frame.
        if (door_tab_script.pulledToEnd())
        {
            door_animator.SetBool(door_animator_hash_tab_end, true);
            door_animator.SetBool(door_animator_hash_tab_start, false);
            if (trigger_on_open && behavior_script)
            {
                behavior_script.Behavior();
            }
        }
        else if (door_tab_script.pulledToStart())
        {
            door_animator.SetBool(door_animator_hash_tab_end, false);
            door_animator.SetBool(door_animator_hash_tab_start, true);
            if (!trigger_on_open && behavior_script)
            {
                behavior_script.Behavior();
            }
        }
    }
}
