/*
 * Each time this object is enabled, it switches the music to track_number; with once_only set, the
 * component then removes itself.
 */
using UnityEngine;

public class Enable_Change_Music : MonoBehaviour
{
    public SoundManager music_manager;
    public int track_number;
    public bool once_only;

    private void OnEnable()
    {
        music_manager.ChangeMusic(track_number, false);

        if (once_only)
        {
            DestroyObject(this);
        }
    }
}
