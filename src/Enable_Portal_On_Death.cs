/*
 * Activates next_panel once this object's particle system has played and then stopped.
 */
using UnityEngine;

public class Enable_Portal_On_Death : MonoBehaviour {
    public GameObject next_panel;
    public bool one_time = true;


    ParticleSystem ps;
    bool ps_played;
    bool triggered;



    // Use this for initialization
    void Start()
    {
        ps = gameObject.GetComponent<ParticleSystem>();
        ps_played = false;
        triggered = false;
    }

    /// <summary>
    /// With one_time false, re-enabling the object allows another activation; ps_played stays set,
    /// so it can fire as soon as the system is not playing.
    /// </summary>
    void OnEnable()
    {
        if(one_time == false)
        {
            triggered = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (ps.isPlaying)
        {
            ps_played = true;
        }

        if (ps.isPlaying == false && ps_played == true && triggered == false)
        {
            next_panel.SetActive(true);
            triggered = true;
        }
    }

    /// <summary>
    /// Clears both flags, so the next activation waits for a fresh play.
    /// </summary>
    public void Restart()
    {
        ps_played = false;
        triggered = false;
    }
}
