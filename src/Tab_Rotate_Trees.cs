/*
 * Turns the trees when the locked tab reaches its end. On that frame it sets turn_trees on every
 * animator and activates and deactivates the two lists. On the next frame it sets the flags again,
 * plays the fire sound and removes itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class Tab_Rotate_Trees : MonoBehaviour
{
    Pull_Tab_Locked tab_script;

    public List<Animator> tree_animators = new List<Animator>();
    bool triggered;

    public List<GameObject> to_activate = new List<GameObject>();
    public List<GameObject> to_deactivate = new List<GameObject>();
    public SoundManager sound_manager;

    int tree_animator_hash_turn_trees = Animator.StringToHash("turn_trees");

    // Start is called before the first frame update
    void Start()
    {
        tab_script = gameObject.GetComponent<Pull_Tab_Locked> ();
        triggered = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Reached only on the frame after triggering, so the sound plays one frame after the trees
        // start turning, and only once.
        if (triggered)
        {
            for (int i = 0; i < tree_animators.Count; i++)
            {
                tree_animators[i].SetBool(tree_animator_hash_turn_trees, true);
            }

            sound_manager.PlaySound("STAKEFIRE_SOUNDFX");
            Destroy(this);

        }
        if (!triggered && tab_script.Tab_End())
        {
            for (int i = 0; i < tree_animators.Count; i++)
            {
                tree_animators[i].SetBool(tree_animator_hash_turn_trees, true);
            }

            for(int i = 0; i < to_activate.Count; i++)
            {
                to_activate[i].SetActive(true);
            }

            for (int i = 0; i < to_deactivate.Count; i++)
            {
                to_deactivate[i].SetActive(false);
            }

            triggered = true;
        }
    }
    /// <summary>
    /// Returns true from the triggering frame on.
    /// </summary>
    public bool get_triggered()
    {
        return triggered;
    }

}
