/*
 * Plays a one-time dialogue when Abigail first enters this trigger: a sound plays, a text object
 * is spawned under floating_text, and its background and particles start. After a delay the off
 * star is swapped for the on star. Enabling this component also enables the Set_Abigail_Target on
 * the same object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cliff_Dialogue_Controller : MonoBehaviour
{
    public GameObject floating_text;
    public GameObject dialog_text;
    public GameObject text_background;
    MeshRenderer floating_text_renderer;
    ParticleSystem floating_text_PS;

    public GameObject off_star, on_star;

    SoundManager my_sound;
    bool sound_played;

    IEnumerator coroutine;

    Set_Abigail_Target move_abigail;

    // Use this for initialization
    void Start()
    {
        my_sound = gameObject.GetComponent<SoundManager>();
        floating_text_renderer = floating_text.GetComponent<MeshRenderer>();
        floating_text_PS = floating_text.GetComponent<ParticleSystem>();


        if (!sound_played)
        {
        }
        move_abigail = gameObject.GetComponent<Set_Abigail_Target>();

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        // OnEnable can run before Start on first activation, so the component is fetched here if
        // Start has not yet set it.
        if (!move_abigail)
            move_abigail = gameObject.GetComponent<Set_Abigail_Target>();
        move_abigail.enabled = true;
    }

    IEnumerator play_dialogue(int num_dialogue, int wait_time)
    {

        my_sound.PlaySound("1");
            // Passing false keeps dialog_text's local position, rotation and scale relative to
            // floating_text.
            GameObject text_GO = Object.Instantiate(dialog_text,
                      floating_text.transform, false);
            text_background.SetActive(true);
            floating_text_PS.Play();
        yield return new WaitForSeconds(wait_time);
            off_star.SetActive(false);
            on_star.SetActive(true);
      
    }



    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Abigail" && !sound_played)
        {
            coroutine = play_dialogue(1, 7);
            StartCoroutine(coroutine);
            // Set right after starting, so later Abigail entries never restart the dialogue.
            sound_played = true;

        }

    }
}
