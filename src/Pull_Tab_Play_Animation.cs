/*
 * Mirrors the Pull_Tab_Locked on this object into every listed animator's Tab_End and Tab_Start
 * bools. The bools are written on every frame the tab is at either end.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pull_Tab_Play_Animation : MonoBehaviour
{
    Pull_Tab_Locked tab_script;

    public List<Animator> animator_list = new List<Animator>();

    public bool play_multiple_times = true;

    /// <summary>
    /// Hashed once so SetBool skips string lookups.
    /// </summary>
    int animator_hash_tab_start = Animator.StringToHash("Tab_Start");
    int animator_hash_tab_end = Animator.StringToHash("Tab_End");

    // Start is called before the first frame update
    void Start()
    {
        tab_script = gameObject.GetComponent<Pull_Tab_Locked>();
    }

    // Update is called once per frame
    void Update()
    {
        if (tab_script.Tab_End())
        {
            for (int i = 0; i < animator_list.Count; i++)
            {
                animator_list[i].SetBool(animator_hash_tab_end, true);
                animator_list[i].SetBool(animator_hash_tab_start, false);
            }
        }
        else if (tab_script.Tab_Start() && play_multiple_times)
        {
            // With play_multiple_times false, the start bools are never written, so the animators
            // stay in the end state after the first pull.
            for (int i = 0; i < animator_list.Count; i++)
            {
                animator_list[i].SetBool(animator_hash_tab_start, true);
                animator_list[i].SetBool(animator_hash_tab_end, false);
            }
        }
    }
}
