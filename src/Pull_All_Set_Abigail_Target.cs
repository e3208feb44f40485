/*
 * Uses the same all-tabs check as Pull_All_Change_Music, but activates system_object on the first
 * frame every listed tab is at its end.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pull_All_Set_Abigail_Target : MonoBehaviour
{
    public List<Pull_Tab_Locked> pull_tabs = new List<Pull_Tab_Locked>();
    public GameObject system_object;

    bool triggered;
    bool all_tabs_pulled;

    void OnEnable()
    {
        // Reset on enable, so disabling and re-enabling the component allows another activation.
        all_tabs_pulled = false;
    }

    void Update()
    {
        // An empty list passes at once.
        triggered = true;

        if (!all_tabs_pulled)
        {
            for (int i = 0; i < pull_tabs.Count; i++)
            {
                if (!pull_tabs[i].Tab_End())
                {
                    triggered = false;
                    break;
                }
            }
        }

        if (triggered && !all_tabs_pulled)
        {
            all_tabs_pulled = true;
            system_object.SetActive(true);
        }
    }
}
