/*
 * Ends the game when this mob comes within 6 units of the "Abigail"-tagged object. Each frame,
 * Update looks up by tag every reference that is still missing. While the mob is in range it plays
 * both particle systems, disables the current page and shows the game-over child, and it repeats
 * this every frame the mob stays close.
 */
using UnityEngine;

public class Mob_Touch_Abigail : MonoBehaviour
{
    Transform mob_transform;
    Transform abigail_transform;
    public GameObject first_PS_object;
    public GameObject second_PS_object;
    public ParticleSystem first_PS;
    public ParticleSystem second_PS;
    GameObject game_over_child;
    SoundManager sound_script;
    public Panel_Manager panel_system;
    public Hold_Object_Reference game_over_object;

    void Start()
    {
        mob_transform = gameObject.GetComponent<Transform>();

        first_PS_object = GameObject.FindGameObjectWithTag("first_PS");
        second_PS_object = GameObject.FindGameObjectWithTag("second_PS");
        if (first_PS_object) first_PS = first_PS_object.GetComponent<ParticleSystem>();
        if (second_PS_object) second_PS = second_PS_object.GetComponent<ParticleSystem>();
    }

    /// <summary>
    /// Disabling the mob destroys it rather than leaving it inactive.
    /// </summary>
    void OnDisable()
    {
        Destroy(gameObject);
    }

    void Update()
    {
        if(!abigail_transform)
        {
            abigail_transform = GameObject.FindWithTag("Abigail").GetComponent<Transform>();         
        }

        if(!panel_system)
        {
            panel_system = GameObject.FindGameObjectWithTag("Panel_System").GetComponent<Panel_Manager>();
        }

        if (!sound_script)
        {
            sound_script = GameObject.FindGameObjectWithTag("Music_System").GetComponent<SoundManager>();
        }

        if(!first_PS)
        {
            first_PS = GameObject.FindGameObjectWithTag("first_PS").GetComponent<ParticleSystem>();
        }

        if (!second_PS)
        {
            second_PS = GameObject.FindGameObjectWithTag("second_PS").GetComponent<ParticleSystem>();
        }

        if (!game_over_object)
        {
            // The walking sound is stopped only on the frame this lookup happens, so that step is
            // skipped when game_over_object is assigned beforehand. game_over_child comes from the
            // panel's given_object.
            game_over_object = GameObject.FindGameObjectWithTag("Game_Over_Panel").GetComponent<Hold_Object_Reference>();
            sound_script.StopSound("WALKING_SOUNDFX", false);
            game_over_child = game_over_object.given_object;
        }

        // Distance is measured between the two world positions, so the 6-unit limit applies across
        // all three axes.
        if (Vector3.Distance(mob_transform.position, abigail_transform.position) < 6.0f)
        {
            first_PS.Play();
            second_PS.Play();
            panel_system.disable_page();
            if (game_over_child)
            {
                 game_over_child.SetActive(true);
            }
        }
    }
}
