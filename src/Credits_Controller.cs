/*
 * Runs the credits: three seconds after start the first credit is shown, and each time the watched
 * credit leaves start_transform's position, the next one is activated. After the last credit
 * moves, the game waits, plays both particle systems and reloads the active scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Credits_Controller : MonoBehaviour
{

    public Transform start_transform;
    public ParticleSystem first_PS, second_PS;

    SoundManager my_sound;
    GameObject current_GO;
    IEnumerator coroutine;
    public GameObject[] credits_array;
    int current_num;
    GameObject current_credit_object;
    bool sound_playing;

    // Use this for initialization
    void Start()
    {
        // The coroutine first yields for three seconds, so my_sound is assigned below before
        // PlaySound is reached.
        coroutine = spawn_credit();
        StartCoroutine(coroutine);
        my_sound = gameObject.GetComponent<SoundManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (current_num >= credits_array.Length)
            return;

        if (credits_array[current_num].transform.position != start_transform.position)
        {
            if (!sound_playing)
            {
                my_sound.PlaySound("2");
                sound_playing = true;
            }
            // With three credits, current_num goes 0, 1, 2, 3. Reaching 3 starts restart_game
            // once, and the length check at the top of Update then stops further work.
            current_num++;
            if (current_num < credits_array.Length)
            {
                credits_array[current_num].SetActive(true);
            }
            else
            {
                coroutine = restart_game();
                StartCoroutine(coroutine);
            }
        }
    }
    IEnumerator restart_game()
    {
        yield return new WaitForSeconds(8);
        first_PS.Play();
        second_PS.Play();
        yield return new WaitForSeconds(2);
        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
    }

    IEnumerator spawn_credit()
    {
        yield return new WaitForSeconds(3);
        my_sound.PlaySound("1");

        credits_array[0].SetActive(true);
    }

}
