/*
 * A readable book item. When Abigail enters its trigger, it hides its own renderer, colliders and
 * particles and spawns an effect that travels toward the floating text. It shows text my_number
 * when the effect should arrive. Separately, after lock_wait_time it destroys the object tagged
 * Floating_Text, plays the floating text particles, hides the background and marks itself
 * activated. Read_All_Enable_Object reads that flag through check_activation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Book_Text_Controller : MonoBehaviour
{
    public GameObject floating_text;
    public GameObject text_background;
    public GameObject effect_object;

    //cannot set to negative one!!
    public int my_number;
    public float lock_wait_time;
   

    /// <summary>
    /// Set only by WaitAndActivateLock, so a book counts as read lock_wait_time after the trigger,
    /// not when its text appears.
    /// </summary>
    bool am_i_activated;

    //this coroutine is for sorting the floating text
    IEnumerator coroutine;
    //this coroutine is for waiting until the first image is gone
    IEnumerator lock_coroutine;

    //this is for the black sprite
    MeshRenderer my_renderer;
    //this is for the white outline
    MeshCollider my_mesh_collider;

    BoxCollider my_box_collider;

    GameObject spawned_effect_object;
    Text_Effect_Controller effect_object_script;

    ParticleSystem floating_text_ps;

    /// <summary>
    /// Used both for the spawned effect's speed and for the text delay, so the two stay in step. At
    /// 0 the delay becomes infinite and the text never appears.
    /// </summary>
    public float effect_object_speed = 30f;

    public List<GameObject> particles = new List<GameObject>();

    void Start()
    {
        my_renderer = gameObject.GetComponent<MeshRenderer>();
        my_mesh_collider = gameObject.GetComponent<MeshCollider>();
        my_box_collider = gameObject.GetComponent<BoxCollider>();
        floating_text_ps = floating_text.GetComponent<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Activate()
    {

    }

    void ActivateText()
    {
        float distance = Vector3.Distance(floating_text.transform.position, transform.position);
        // The text appears when the effect should arrive, for example 15 units / 30 = 0.5 s at the
        // default effect_object_speed.
        coroutine = WaitAndActivateFloat((distance/ effect_object_speed), floating_text, my_number);
        StartCoroutine(coroutine);
        spawned_effect_object = Instantiate(effect_object, transform);
        effect_object_script = spawned_effect_object.GetComponent<Text_Effect_Controller>();
        effect_object_script.change_speed(effect_object_speed);
        effect_object_script.change_destination(floating_text.transform.position);
        my_renderer.enabled = false;
        my_mesh_collider.enabled = false;
        // Disabling both colliders keeps later trigger entries from restarting the coroutines.
        my_box_collider.enabled = false;
        for (int i = 0; i < particles.Count; i++)
        {
            particles[i].SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Abigail")
        {
            // Both timers start on the same frame: the lock after lock_wait_time, and the text
            // after distance / effect_object_speed seconds.
            lock_coroutine = WaitAndActivateLock(lock_wait_time);
            StartCoroutine(lock_coroutine);
            ActivateText();
        }
    }

    IEnumerator WaitAndActivateLock(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Destroy(GameObject.FindGameObjectWithTag("Floating_Text"));
        floating_text_ps.Play();
        text_background.SetActive(false);
        am_i_activated = true;
    }

    IEnumerator WaitAndActivateFloat(float waitTime, GameObject my_floating_text, int my_num)
    {
        yield return new WaitForSeconds(waitTime);
        my_floating_text.GetComponent<Floating_Text_Controller>().Show_Text_Number(my_num);
    }

    public bool check_activation()
    {
        return am_i_activated;
    }

    /// <summary>
    /// Reverses the particle hiding done in ActivateText.
    /// </summary>
    public void PlayPS()
    {
        for (int i = 0; i < particles.Count; i++)
        {
            particles[i].SetActive(true);
        }
    }

}
