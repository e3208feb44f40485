/*
 * Runs the ending when a hand touches the meteor after the puzzle is solved and the end-of-world
 * animation has finished. The touch sets Abigail's state and starts a chain of timed coroutines.
 * End_Sequence, after 1 s, resets the marbles, hides to_disable and sets the altar's
 * Meteor_Touched flag. Pull_Wait, 1 s later, sets Altar_Destroyed. Text_Wait, after 7 s more,
 * opens the next page and starts the final meteor animation and sound. Ending_Wait, after another
 * 9.5 s, stops the sound and toggles the last two lists, 18.5 s after the touch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Meteor_Touch : MonoBehaviour
{
    public Single_Puzzle_Manager puzzle_manager;

    public Animator altar_animator;
    public Animator meteor_animator;

    public GameObject to_next_page;

    public Enable_For_Autorun off_star;
    public Enable_Portal_On_Death enable_star;

    public Abby_Turns_Panel abby_next_panel_script;

    //added for state update so abigail moves correctly after touches stone
    public Abigail_State abigail_state;

    //added to remove "touch to play" text after triggering end sequence
    public GameObject check_select;

    public End_Of_World end_world_script;

    public List<GameObject> to_disable = new List<GameObject>();
    public List<GameObject> to_enable = new List<GameObject>();
    public List<GameObject> to_disable_after_touch = new List<GameObject>();

    public List<GameObject> marbles = new List<GameObject>();
    /// <summary>
    /// Filled in Start in the same order as marbles. End_Sequence reads both lists by the same
    /// index, so marbles must keep its count and order after Start.
    /// </summary>
    List<Vector3> original_marble_positions = new List<Vector3>();

    SoundManager sound_script;

    bool pillar_sound_played;

    public bool meteor_touched;

    public bool wait_after_touch;

    int altar_animator_hash_meteor_touched = Animator.StringToHash("Meteor_Touched");
    int meteor_animator_hash_altar_destroyed = Animator.StringToHash("Altar_Destroyed");
    int meteor_animator_hash_final_sequence = Animator.StringToHash("Final_Sequence");

    void Start()
    {
        sound_script = GameObject.FindGameObjectWithTag("Music_System").GetComponent<SoundManager>();

        for (int i = 0; i < marbles.Count; i++)
        {
            original_marble_positions.Add(marbles[i].transform.position);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("END_WORLD: " + end_world_script.animationComplete);
        // meteor_touched is set on the touch, so later touches do not start the sequence again.
        if (puzzle_manager.puzzle_solved && end_world_script.animationComplete && !meteor_touched)
        {
            // Only a collider tagged "Hand" counts, and Abigail's state is set to 8 at once,
            // before the 1-second delay.
            if (other.tag == "Hand")
            {
                abigail_state.set_state(8);

                meteor_touched = true;
                // Started by name, so this string must match the End_Sequence method name.
                StartCoroutine("End_Sequence");
            }
        }

    }

    IEnumerator Pull_Wait(float time)
    {
        yield return new WaitForSeconds(time);

        wait_after_touch = true;

        meteor_animator.SetBool(meteor_animator_hash_altar_destroyed, true);

        StartCoroutine(Text_Wait(7.0f));
    }

    IEnumerator Text_Wait(float time)
    {
        yield return new WaitForSeconds(time);

        to_next_page.SetActive(true);
        abby_next_panel_script.enabled = true;

        meteor_animator.SetBool(meteor_animator_hash_final_sequence, true);
        sound_script.PlaySound("METEOR_SOUNDFX");

        StartCoroutine(Ending_Wait(9.5f));
    }

    IEnumerator Ending_Wait(float time)
    {
        yield return new WaitForSeconds(time);

        sound_script.StopSound("METEOR_SOUNDFX", true);

        for (int i = 0; i < to_enable.Count; i++)
        {
            to_enable[i].SetActive(true);
        }
        for (int i = 0; i < to_disable_after_touch.Count; i++)
        {
            to_disable_after_touch[i].SetActive(false);
        }
    }

    IEnumerator End_Sequence()
    {
        yield return new WaitForSeconds(1.0f);

        off_star.enabled = true;
        enable_star.Restart();

        //removes START_GAME text from panel 9 from 9 to 10
        check_select.SetActive(false);


        meteor_touched = true;

        for (int i = 0; i < to_disable.Count; i++)
        {
            to_disable[i].SetActive(false);
        }

        for (int i = 0; i < marbles.Count; i++)
        {
            marbles[i].GetComponent<Rotate_Object>().enabled = false;
            marbles[i].GetComponent<Levitate>().enabled = false;
            // Puts each marble back at its Start position with no rotation. Rotate_Object and
            // Levitate are turned off first so they do not move it again.
            marbles[i].transform.position = original_marble_positions[i];
            marbles[i].transform.rotation = Quaternion.identity;
        }

        altar_animator.SetBool(altar_animator_hash_meteor_touched, true);

        // The pillar sound plays at most once for the component's lifetime, even if meteor_touched
        // is reset and the sequence runs again.
        if (!pillar_sound_played)
        {
            sound_script.PlaySound("PILLARFALL_SOUNDFX");
            pillar_sound_played = true;
        }

        StartCoroutine(Pull_Wait(1.0f));
    }
}
