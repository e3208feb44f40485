/*
 * Keeps object_to_levitate levitating only while Hover keeps being called. Each call restarts a
 * 0.05-second coroutine, and once that runs out, Update disables Levitate and snaps the object
 * back to where Start found it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Menu_Hover : MonoBehaviour
{
    public bool is_active;

    public GameObject object_to_levitate;

    Coroutine my_update;

    bool coroutine_running;

    Vector3 original_position;

    Levitate levitate_script;
    // Start is called before the first frame update
    void Start()
    {
        original_position = object_to_levitate.transform.position;
        levitate_script = object_to_levitate.GetComponent<Levitate>();
    }

    public void Hover()
    {
        if(!is_active)
        {
            return;
        }

        // A call within 0.05 s of the previous one stops that wait and enables Levitate. The first
        // call after an idle spell disables it, so levitation starts on the second call in a row.
        if (coroutine_running)
        {
            StopCoroutine(my_update);
            levitate_script.enabled = true;
        }
        else
        {
            levitate_script.enabled = false;
        }

        my_update = StartCoroutine(CheckForHoverEnd());
    }

    // Update is called once per frame
    void Update()
    {
        if(!coroutine_running)
        {
            levitate_script.enabled = false;
            object_to_levitate.transform.position = original_position;
        }
    }

    IEnumerator CheckForHoverEnd()
    {
        coroutine_running = true;
        yield return new WaitForSeconds(0.05f);
        coroutine_running = false;

    }
}
