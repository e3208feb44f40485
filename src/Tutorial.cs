/*
 * Runs the tutorial as a step machine driven by the desk button. While ignore_input is false,
 * presses move tutorial_step from 0 to 1 to 2 and start StepA, StepB or StepC. Each step sets
 * ignore_input while it runs and clears it when it waits for the next press. While a step runs, a
 * press that has reached the button's end starts Skip. After five seconds of holding, Skip ends
 * every coroutine and jumps to the book. The text helpers all share a single tutorial text object
 * and its background.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    [Tooltip("Reference to the 'Tutorial_Text' GameObject.")]
    public GameObject tutorial_text;
    [Tooltip("Reference to the 'Text_Pivot''s Billboard script.")]
    public Billboard text_billboard;
    [Tooltip("Reference to the 'Text_Background' GameObject.")]
    public GameObject text_background;

    [Tooltip("Reference to the Sub_Text' GameObject.")]
    public GameObject sub_text;
    [Tooltip("Reference to the 'Sub_Text_Pivot''s Billboard script.")]
    public Billboard sub_text_billboard;

    [Tooltip("Reference to the 'Desk_Button' GameObject.")]
    public GameObject desk_button;

    [Tooltip("Reference to the Smoke trail PS GameObject.")]
    public GameObject trail_object;

    [Tooltip("Reference to the arrowheight GameObject.")]
    public GameObject arrow_plunger;

    [Tooltip("Reference to the OVRPlayerController GameObject.")]
    public GameObject ovr_player_controller;

    [Tooltip("Reference to the tutorial tab script.")]
    public Pull_Tab_Locked tutorial_tab_script;
    [Tooltip("Reference to the 'Closebook' GameObject.")]
    public GameObject closed_book;
    [Tooltip("Reference to the 'Tutorial_Objects' GameObject.")]
    public GameObject tutorial_objects;

    public Panel_Manager panel_manager;
    public GameObject tutorial_button;

    [Tooltip("Reference to the height plunger's arrow GameObject.")]
    public GameObject plunger_arrow;

    [Tooltip("Reference to the 'Tutorial_Star_X' GameObjects.")]
    public GameObject[] my_stars;
    [Tooltip("Reference to the 'Tutorial_Star_Controller' GameObjects.")]
    public Tutorial_Star_Controller[] my_star_scripts;
    [Tooltip("References to the Particle System on each 'Star_Tornado_x' GameObject.")]
    public ParticleSystem[] tornado_PS;
    [Tooltip("References to the Particle System on each 'Star_x_Pivot' GameObject.")]
    public ParticleSystem[] star_PS;
    [Tooltip("Reference to the AudioSource component on 'Stars' GameObject.")]
    public AudioSource star_audio_source;
    [Tooltip("Reference to the grab control diagram GameObject.")]
    public GameObject grab_diagram;
    [Tooltip("Reference to the animated control diagram GameObject.")]
    public GameObject animated_diagram;
    [Tooltip("Reference to the static control diagram GameObject.")]
    public GameObject static_diagram;
    [Tooltip("Reference to the Particle System during the book transition.")]
    public ParticleSystem star_cover;

    private Desk_Button button_script;
    private TextMesh text_mesh;
    private TextMesh sub_text_mesh;
    private ParticleSystem arrow_PS;
    private ParticleSystem text_PS;

    /// <summary>
    /// 0 before the first press, 1 once StepA has started, and 2 from StepB onward. It never goes
    /// past 2.
    /// </summary>
    private int tutorial_step;
    private bool ignore_input;
    private int press_counter;
    private bool press_counter_incremented;
    private GameObject spawned_trail_object;
    private Text_Effect_Controller trail_object_script;
    private AudioSource confirm_audio_source;
    private Coroutine skip_ref;
    private bool skipping;

    // Use this for initialization
    void Start()
    {
        arrow_PS = arrow_plunger.GetComponent<ParticleSystem>();
        button_script = desk_button.GetComponent<Desk_Button>();

        text_mesh = tutorial_text.GetComponent<TextMesh>();
        text_PS = tutorial_text.GetComponent<ParticleSystem>();

        sub_text_mesh = sub_text.GetComponent<TextMesh>();

        confirm_audio_source = this.gameObject.GetComponent<AudioSource>();

        tutorial_step = 0;
        ignore_input = false;
        press_counter = 0;
        press_counter_incremented = false;
        skipping = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (button_script.GetButtonPressed() && !skipping)
        {
            // Skipping is only possible while a step is running (ignore_input true). Between
            // steps, the same press advances the tutorial instead.
            if (ignore_input && button_script.GetEndReached())
            {
                //SKIP TUTORIAL
                if (!skipping)
                {
                    skipping = true;
                    skip_ref = StartCoroutine(Skip());
                }
            }

            else if (!ignore_input)
            {
                //PROGRESS TUTORIAL
                if (tutorial_step == 0)
                {
                    tutorial_step = 1;
                    // Stopping before Play restarts the confirmation sound from the beginning even
                    // if it is still playing.
                    if(confirm_audio_source.isPlaying)
                    {
                        confirm_audio_source.Stop();
                    }
                    confirm_audio_source.Play();
                    StartCoroutine(StepA());
                }
                else if (tutorial_step == 1)
                {
                    tutorial_step = 2;
                    if (confirm_audio_source.isPlaying)
                    {
                        confirm_audio_source.Stop();
                    }
                    confirm_audio_source.Play();
                    // Hides the prompt StepA left on screen before StepB shows its own.
                    DisableText();
                    StartCoroutine(StepB());
                }
                else if (tutorial_step == 2)
                {
                    //do not progress step
                    if (confirm_audio_source.isPlaying)
                    {
                        confirm_audio_source.Stop();
                    }
                    confirm_audio_source.Play();
                    DisableText();
                    StartCoroutine(StepC());
                }
            }
        }

        //if we let go of button while skipping, cancel it
        if (!button_script.GetEndReached() && skipping)
        {
            skipping = false;
            StopCoroutine(skip_ref);
        }

    }

    IEnumerator StepA()
    {
        // Blocks advancing presses and at the same time allows skipping.
        ignore_input = true;

        // This is not awaited. The sequence takes 1.4 s plus 5 and 7 s, about 13.4 s, while the
        // sub-text below appears after 2 s and stays for 10 s.
        StartCoroutine(DisplayText(new float[]{ 5, 7 }, new string[] { "Welcome to Bookend!", "Before you explore Bookend,\nlet's calibrate your position." }));
        yield return new WaitForSeconds(2.0f);

        sub_text_mesh.text = "You can skip this tutorial\nby holding the star button.";
        sub_text.SetActive(true);
        yield return new WaitForSeconds(10.0f);
        sub_text.SetActive(false);


        // Awaited, so the step resumes about 1.4 + 7 s later.
        yield return StartCoroutine(DisplayText(new float[] { 7 }, new string[] { "Use the analog stick on\neither controller to move\nnear the desk at any time." }));

        //stop the billboard scripts
        text_billboard.ResetRotation();
        text_billboard.enabled = false;

        sub_text_billboard.ResetRotation();
        sub_text_billboard.enabled = false;

        DisableText();

        // This text stays up until DisableText. Clearing ignore_input lets the next press take the
        // tutorial_step 1 branch.
        DisplayTextInf("Next is height calibration.\nPlease press the star button\nto continue.");

        ignore_input = false;
        yield return null;
    }

    IEnumerator StepB()
    {
        ignore_input = true;

        DisplayTextInf("Adjust the desk height with\n the plunger arrow on your left\nby using the grip button.");
        plunger_arrow.SetActive(true);
        arrow_plunger.SetActive(true);
        grab_diagram.SetActive(true);
        arrow_PS.Play();
        // Polls each frame until the rig's height is no longer exactly 0. Any vertical move, such
        // as one from HMD_Height, ends the wait. A rig that already sits off 0 passes at once.
        while (true)
        {
            if (ovr_player_controller.transform.position.y != 0.0f)
            {
                break;
            }
            yield return null;
        }
        // Waits 2 s after the first height change before the prompt changes.
        yield return new WaitForSeconds(2.0f);

        DisableText();
        DisplayTextInf("When you're happy with\nyour height setting, press the\nstar button to continue.");

        ignore_input = false;
        yield return null;
    }

    IEnumerator StepC()
    {
        //deactivate step b
        plunger_arrow.SetActive(false);
        grab_diagram.SetActive(false);

        ignore_input = true;

        if (star_audio_source.isPlaying)
        {
            star_audio_source.Stop();
        }
        star_audio_source.Play();
        animated_diagram.SetActive(true);
        static_diagram.SetActive(true);


        // All tornado systems start together, and the star systems start 0.75 s apart. After a
        // further 0.75 s, each star is switched on 0.75 s apart. With three stars this takes 5.25
        // s.
        foreach (ParticleSystem PS in tornado_PS)
        {
            PS.Play();
        }
        foreach (ParticleSystem PS in star_PS)
        {
            PS.Play();
            yield return new WaitForSeconds(0.75f);
        }
        yield return new WaitForSeconds(0.75f);

        foreach (GameObject star in my_stars)
        {
            star.SetActive(true);
            yield return new WaitForSeconds(0.75f);
        }

        DisplayTextInf("Hold down the grip button\nto point. Point at each\nof the unlit stars.");

        // First phase: highlight_on_hover is still true, so pointing alone marks a star as
        // selected. The loop checks every frame, and an empty array passes at once.
        while (true)
        {
            bool all_lit = true;
            foreach(Tutorial_Star_Controller star in my_star_scripts)
            {
                if (!star.selected)
                {
                    all_lit = false;
                }
            }

            if (all_lit)
            {
                break;
            }

            yield return null;
        }

        DisableText();
        DisplayTextInf("Great job! Now, point at\neach star and press the\ntrigger button to select it.");
        animated_diagram.GetComponent<Animator>().enabled = true;

        // Second phase: selections are cleared and hover is turned off, so only an Activate
        // message, sent on the trigger, marks a star.
        foreach (Tutorial_Star_Controller star_script in my_star_scripts)
        {
            star_script.selected = false;
            star_script.highlight_on_hover = false;
        }

        while (true)
        {
            bool all_lit = true;
            foreach (Tutorial_Star_Controller star in my_star_scripts)
            {
                if (!star.selected)
                {
                    all_lit = false;
                }
            }

            if (all_lit)
            {
                break;
            }

            yield return null;
        }

        // After a 1 s pause, the diagrams and stars are hidden.
        yield return new WaitForSeconds(1.0f);
        animated_diagram.SetActive(false);
        static_diagram.SetActive(false);

        foreach (GameObject star in my_stars)
        {
            star.SetActive(false);
        }

        DisplayTextInf("Pull out the bookmark\nto begin Bookend!");

        // Ends the same way as Skip: the star cover plays, the tutorial button hides and the
        // closed book appears.
        star_cover.Play();
        tutorial_button.SetActive(false);
        closed_book.SetActive(true);

        // With tutorial_step still 2, further presses run StepC again.
        ignore_input = false;
        yield return null;
    }

    IEnumerator Skip()
    {
        // The button must stay at its end for the whole 5 s, because Update stops this coroutine
        // once it is released.
        yield return new WaitForSeconds(5.0f);

        // Ends the running step as well; this coroutine still runs on to its next yield.
        StopAllCoroutines();
        arrow_plunger.SetActive(true);
        star_cover.Play();
        text_PS.Play();
        tutorial_button.SetActive(false);
        closed_book.SetActive(true);

        Destroy(tutorial_objects);
        ignore_input = false;
        // The tutorial is over, so later presses start no step.
        enabled = false;
        yield return null;
    }

    IEnumerator DisplayText(float[] given_time, string[] givenText)
    {
        //Set up particle
        spawned_trail_object = Instantiate(trail_object, desk_button.transform);
        trail_object_script = spawned_trail_object.GetComponent<Text_Effect_Controller>();
        trail_object_script.change_speed(30);
        trail_object_script.change_destination(tutorial_text.transform.position);

        // The text appears 1.4 s after the trail spawns, however far the trail has to travel.
        yield return new WaitForSeconds(1.4f);

        //Set up text
        tutorial_text.SetActive(true);
        text_background.SetActive(true);
        // Texts and times pair by index, so given_time must have at least as many entries as
        // givenText.
        for (int i = 0; i < givenText.Length; i++)
        {
            text_mesh.text = givenText[i];
            text_PS.Play();
            yield return new WaitForSeconds(given_time[i]);
        }
        yield return null;
    }

    /// <summary>
    /// The text has no time limit: it stays until DisableText hides it or another call replaces it.
    /// </summary>
    void DisplayTextInf(string givenText)
    {
        text_mesh.text = givenText;
        tutorial_text.SetActive(true);
        text_background.SetActive(true);
        text_PS.Play();
    }

    void DisableText()
    {
        tutorial_text.SetActive(false);
        text_background.SetActive(false);
    }
}
