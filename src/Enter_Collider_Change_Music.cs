/*
 * On each trigger entry by any collider, asks the sound manager to switch to track_number; with
 * one_time set, only the first entry does so.
 */
using UnityEngine;

public class Enter_Collider_Change_Music : MonoBehaviour
{

    public SoundManager music_manager;
    public int track_number = -1;
    public bool one_time = true;

    bool replay = true;

    void OnTriggerEnter()
    {
        if (replay)
        {
            music_manager.ChangeMusic(track_number, false);
        }

        if (one_time)
        {
            replay = false;
        }
    }
}
