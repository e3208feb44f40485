/*
 * Polls every listed tab each frame, and on the first frame all of them report Tab_End, changes
 * the music to track_number once.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pull_All_Change_Music : MonoBehaviour
{
    public List<Pull_Tab_Locked> pull_tabs = new List<Pull_Tab_Locked>();
    public SoundManager music_manager;
    public int track_number;

    bool triggered;
    bool all_tabs_pulled;

    void OnEnable()
    {
        // Re-enabling the component clears this latch, so the change can fire again.
        all_tabs_pulled = false;
    }

    void Update()
    {
        // Starts true, so an empty list counts as all pulled.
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
            music_manager.ChangeMusic(track_number, false);
        }
    }
}
