/*
 * Waits dialogue_delay seconds after Start, then shows text entry 0 on the assigned floating text
 * controller, once per Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Play_11_Dialog : MonoBehaviour
{
    private IEnumerator coroutine;

    private bool fired;

    public Floating_Text_Controller floating_text;

    /// <summary>
    /// In seconds through WaitForSeconds, so it scales with Time.timeScale.
    /// </summary>
    public float dialogue_delay = 1.0f;

    // Use this for initialization
    void Start ()
    {
        coroutine = play_dialogue();
        StartCoroutine(coroutine);
    }

    private IEnumerator play_dialogue()
    {
        yield return new WaitForSeconds(dialogue_delay);
        floating_text.Show_Text_Number(0);
    }
	
}
