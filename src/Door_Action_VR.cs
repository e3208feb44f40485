/*
 * Plays the door Animator's open or close state when a Pull_Tab_Locked on this object reaches its
 * end or start. It also runs an optional Generic_Behavior_Script on the chosen transition, and
 * door_opened turns the tab's lasting state into single edges.
 */
using UnityEngine;

public class Door_Action_VR : MonoBehaviour
{
    public Animator door_animator;
    public bool trigger_on_open = true;

    // Animator Hashes
    private int door_animator_hash_tab_start = Animator.StringToHash("Tab_Start");
    /// <summary>
    /// Both parameter names are hashed once, so SetBool skips a string lookup on every call.
    /// </summary>
    private int door_animator_hash_tab_end = Animator.StringToHash("Tab_End");

    private Pull_Tab_Locked door_tab_script;
    private Generic_Behavior_Script behavior_script;

    /// <summary>
    /// Starts false, so the first transition must be a pull to the end, and the tab resting at its
    /// start does not replay the close.
    /// </summary>
    private bool door_opened;
    // Start is called before the first frame update
    void Start()
    {
        door_tab_script = GetComponent<Pull_Tab_Locked>();
        behavior_script = GetComponent<Generic_Behavior_Script>();
    }

    // Update is called once per frame
    void Update()
    {
        // Example: with the tab held at its end for many frames, this branch runs once, because
        // door_opened turns true on the first of them.
        if (door_tab_script.Tab_End() && !door_opened)
        {
            door_animator.SetBool(door_animator_hash_tab_end, true);
            door_animator.SetBool(door_animator_hash_tab_start, false);
            door_opened = true;
            if (trigger_on_open && behavior_script)
            {
                behavior_script.Behavior();
            }
        }
        else if (door_tab_script.Tab_Start() && door_opened)
        {
            door_animator.SetBool(door_animator_hash_tab_end, false);
            door_animator.SetBool(door_animator_hash_tab_start, true);
            door_opened = false;
            if (!trigger_on_open && behavior_script)
            {
                behavior_script.Behavior();
            }
        }
    }
}
