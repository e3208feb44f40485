/*
 * Reveals tab_object in three stages. It waits until Abigail is within buffer of
 * destination_object with no path left, then until no Enemy-tagged object exists, then plays a
 * sound once and activates the tab. Setting is_tab_out beforehand skips the enemy wait, and
 * one_use removes this component after the reveal.
 */
using UnityEngine;
using UnityEngine.AI;

public class Tab_Appear : MonoBehaviour
{
    public GameObject tab_object;
    public GameObject destination_object;
    public bool chase_scene;
    public bool is_tab_out;
    public bool one_use;

    private bool abigail_in;

    public float buffer = 5.0f;
    private float player_distance = 10.0f;

    private Vector3 destination;
    private Vector3 abigail_pos;

    public NavMeshAgent Abigail;

    private SoundManager sound_script;

    private bool play = true;

    // Start is called before the first frame update
    void Start()
    {
        Abigail = GameObject.FindGameObjectWithTag("Abigail").GetComponent<NavMeshAgent>();
        destination = destination_object.GetComponent<Transform>().position;

        sound_script = GameObject.FindWithTag("Music_System").GetComponent<SoundManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // Both positions are read again each frame, so a moving destination or agent is tracked.
        destination = destination_object.transform.position;
        abigail_pos = GameObject.FindWithTag("Abigail").GetComponent<Transform>().position;

        if (!abigail_in)
        {
            CheckAbigail();
        }
        else if (!is_tab_out)
        {
            CheckMob();
        }
        else
        {
            TabOut();
        }
    }

    private void CheckAbigail()
    {
        player_distance = Vector3.Distance(abigail_pos, destination);

        // Both tests must hold: with buffer 5, Abigail 4 units away still walking her path is not
        // counted as arrived.
        if (player_distance <= buffer && Abigail.remainingDistance < float.Epsilon)
        {
            abigail_in = true;
        }

    }

    private void CheckMob()
    {
        GameObject mob = GameObject.FindWithTag("Enemy");

        // Once no Enemy-tagged object is found, TabOut runs from the next frame on.
        if (!mob)
        {
            is_tab_out = true;
        }
    }

    private void TabOut()
    {
        if (play)
        {
            sound_script.PlaySound("TAB_SOUNDFX");
            play = false;
        }
        tab_object.SetActive(true);
        // Without one_use, TabOut repeats every frame; the sound still plays only once because
        // play stays false.
        if (one_use)
        {
            Destroy(this);
        }
    }
}
