/*
 * Fades every light in lights between intensity 0 and 1 over transition_time seconds. Each fade
 * runs as a coroutine that steps once per frame and ends when all lights reach the limit. Fading
 * on first waits ten seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cutscene_Light_Toggle : MonoBehaviour
{
    public GameObject[] lights;
    public float transition_time = 5.0f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void TurnOnLights()
    {
        StartCoroutine(FadeOnLights());
    }

    public void TurnOffLights()
    {

        StartCoroutine(FadeOffLights());

    }
    IEnumerator FadeOffLights()
    {
        while (true)
        {
            foreach (GameObject room_light in lights)
            {
                // Intensity falls by deltaTime / transition_time per frame, so a light at 1 with
                // the default of 5 takes about 5 seconds. At 60 frames per second, each step is
                // about 0.0033.
                room_light.GetComponent<Light>().intensity -= 1 *
                    Time.deltaTime / transition_time;
            }
            bool all_done = true;
            // Overshoot below 0 is clamped, and the loop stops only once every light is at 0. An
            // empty array stops after the first pass.
            foreach (GameObject room_light in lights)
            {
                if (room_light.GetComponent<Light>().intensity <= 0)
                {
                    room_light.GetComponent<Light>().intensity = 0;
                }
                else
                {
                    all_done = false;
                }

            }
            if (all_done)
                yield break;

            yield return null;
        }

    }

    IEnumerator FadeOnLights()
    {
        yield return new WaitForSeconds(10);
        while (true)
        {
            foreach (GameObject room_light in lights)
            {
                room_light.GetComponent<Light>().intensity += 1 *
                    Time.deltaTime / transition_time;
            }
            bool all_done = true;
            foreach (GameObject room_light in lights)
            {
                // Clamps the same way at 1, so a light above 1 is set to 1 on the first pass.
                if (room_light.GetComponent<Light>().intensity >= 1)
                {
                    room_light.GetComponent<Light>().intensity = 1;
                }
                else
                {
                    all_done = false;
                }

            }
            if (all_done)
                yield break;

            yield return null;
        }
    }
}
