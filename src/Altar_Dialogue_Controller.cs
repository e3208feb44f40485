/*
 * Drives the altar's voiced dialogue in three steps. Activate plays clip "1" with text 0, and
 * after 5 s swaps the broken star for the next star. When the puzzle is solved, Update plays clip
 * "3", shows text 1 and starts the height arrow. When the meteor touch flag is set, it stops the
 * arrow and, 2 s later, shows text 2 and plays clip "4". Each step first destroys the object found
 * by the Floating_Text tag, then instantiates its text under floating_text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Altar_Dialogue_Controller : MonoBehaviour
{
    public GameObject floating_text;
    public GameObject[] dialog_text;
    public GameObject text_background;
    public ParticleSystem height_arrow;

    MeshRenderer floating_text_renderer;
    ParticleSystem floating_text_PS;

    public GameObject broken_star;
    public GameObject next_star;

    public Enable_Marble marble_script;
    public Single_Puzzle_Manager puzzle_script;
    public Meteor_Touch meteor_script;

    /// <summary>
    /// These latches let the puzzle and meteor dialogues fire once, even though Update polls their
    /// flags every frame.
    /// </summary>
    bool puzzle_dialogue_played;

    SoundManager my_sound;
    IEnumerator coroutine;

    /// <summary>
    /// Becomes 1 once the marble is picked up and is never reset, which stops Activate from
    /// replaying the first dialogue.
    /// </summary>
    int current_state;
    /// <summary>
    /// True while a dialogue coroutine is inside its wait; Activate does nothing during that time.
    /// </summary>
    bool sound_playing;
    bool dialogue_4_played;

    // Start is called before the first frame update
    void Start()
    {
        my_sound = gameObject.GetComponent<SoundManager>();
        floating_text_renderer = floating_text.GetComponent<MeshRenderer>();
        floating_text_PS = floating_text.GetComponent<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {

        if (marble_script.marble_picked_up)
        {
            current_state = 1;
        }

        if (puzzle_script.puzzle_solved && !puzzle_dialogue_played)
        {
            my_sound.PlaySound("3");
            Destroy(GameObject.FindGameObjectWithTag("Floating_Text"));
            Instantiate(dialog_text[1], floating_text.transform, false);
            text_background.SetActive(true);
            floating_text_PS.Play();
            height_arrow.Play();
            print("dialogue 3 played");
            puzzle_dialogue_played = true;
        }    

        if (meteor_script.wait_after_touch && !dialogue_4_played)
        {
            print("dialogue 4 played");
            // Clip 4 starts after 2 s, and sound_playing is then held for 4 s.
            coroutine = play_dialogue_delayed(4, 2, 4);
            height_arrow.Stop();
            StartCoroutine(coroutine);
            dialogue_4_played = true;
        }
    }

    void Activate()
    {
        if (current_state == 0 && !sound_playing)
        {
            coroutine = play_dialogue(1, 5);
            Destroy(GameObject.FindGameObjectWithTag("Floating_Text"));
            Instantiate(dialog_text[0], floating_text.transform, false);
            text_background.SetActive(true);
            StartCoroutine(coroutine);
            floating_text_PS.Play();
        }
    }
    IEnumerator play_dialogue(int num_dialogue, int wait_time)
    {
        sound_playing = true;
        print("playing dialogue number:");
        print(num_dialogue);
        my_sound.PlaySound(num_dialogue.ToString());
        yield return new WaitForSeconds(wait_time);
        sound_playing = false;
        broken_star.SetActive(false);
        if (!next_star.activeSelf)
        {
            next_star.SetActive(true);
        }
    }

    IEnumerator play_dialogue_delayed(int num_dialogue, int wait_time, int dialogue_wait)
    {
        yield return new WaitForSeconds(wait_time);
        if (num_dialogue == 4)
        {
            floating_text_PS.Play();
        }
        sound_playing = true;
        print("playing dialogue number:");
        print(num_dialogue);
        Destroy(GameObject.FindGameObjectWithTag("Floating_Text"));
        // Shows dialog_text[2] whatever num_dialogue is; only the clip name follows the number.
        Instantiate(dialog_text[2], floating_text.transform, false);
        text_background.SetActive(true);
        my_sound.PlaySound(num_dialogue.ToString());
        yield return new WaitForSeconds(dialogue_wait);
        sound_playing = false;
    }
}
