/*
 * Each frame, checks whether every listed book reports check_activation. Once all do, it enables
 * to_enable and disables to_disable, and keeps doing so every frame after.
 */
using System.Collections.Generic;
using UnityEngine;

public class Read_All_Enable_Object : MonoBehaviour
{
    public List<Book_Text_Controller> to_check = new List<Book_Text_Controller>();
    public List<GameObject> to_enable = new List<GameObject>();
    public List<GameObject> to_disable = new List<GameObject>();

    public bool play_tab;

    SoundManager sound_script;

    bool all_read;
    /// <summary>
    /// Makes the tab sound play only on the first all-read frame.
    /// </summary>
    bool once_only = true;

    void Start()
    {
        all_read = true;
        sound_script = GameObject.FindWithTag("Music_System").GetComponent<SoundManager>();
    }

    void Update()
    {
        // An empty to_check list counts as all read from the first frame.
        all_read = true;

        for (int i = 0; i < to_check.Count; i++)
        {
            if (to_check[i].check_activation() == false)
            {
                all_read = false;
                break;
            }
        }

        if (all_read)
        {
            for (int i = 0; i < to_enable.Count; i++)
            {
                to_enable[i].SetActive(true);
                // The sound check sits inside this loop, so an empty to_enable list means the
                // sound never plays.
                if (play_tab && once_only)
                {
                    sound_script.PlaySound("TAB_SOUNDFX");
                    once_only = false;
                }
            }
            for (int i = 0; i < to_disable.Count; i++)
            {
                to_disable[i].SetActive(false);
            }
        }
    }
}
