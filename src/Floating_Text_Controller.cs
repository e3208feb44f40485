/*
 * Shows spoken dialog as floating text with a sound and a particle burst, and later reveals a
 * matching book text object. Show_Text_Number clears any dialog still up, spawns a dialog prefab
 * under this object and plays its sound. In in-order mode the prefab and sound advance one step
 * per call, whatever number is passed; otherwise they follow the number. A book text is revealed
 * at once when a newer dialog replaces its dialog, or after a delay through Hide_Current_Text or
 * the in-order timers.
 */
using UnityEngine;
using System.Collections;

public class Floating_Text_Controller : MonoBehaviour {

    public GameObject[] book_texts;
    public bool show_in_order;
    public int current_dialog;
    public GameObject[] dialog_objects;
    public GameObject text_background;
    public float in_order_first_delay = 5.0f;
    public float in_order_second_delay = 6.0f;

    System.Collections.IEnumerator coroutine;
    System.Collections.IEnumerator coroutine_skip;
    ParticleSystem my_particle_system;
    bool currently_active;
    SoundManager my_sound;
    /// <summary>
    /// Starts at -1 so that the first in-order call uses index 0.
    /// </summary>
    int current_dialog_in_order = -1;
    /// <summary>
    /// Counts calls to Show_Text_Number; a delayed reveal compares it to tell whether a newer
    /// dialog has been shown in the meantime.
    /// </summary>
    int dialogs_shown;

    // Use this for initialization
    void Start() {
        my_particle_system = GetComponent<ParticleSystem>();
        my_sound = gameObject.GetComponent<SoundManager>();
    }

    void Activate()
    {
    }

    /// <summary>
    /// Keeps the text background from staying on while this object is disabled.
    /// </summary>
    void OnDisable()
    {
        text_background.SetActive(false);
    }

    public void Show_Text_Number(int text_num)
    {
        dialogs_shown++;
        if (show_in_order)
        {
            // A dialog still on screen is cleared at once and its book text revealed, and its
            // sound, keyed by the in-order index, is stopped.
            if (currently_active)
            {
                if (book_texts.Length > 0)
                {
                    coroutine_skip = ActivateBook(book_texts[current_dialog]);
                    StartCoroutine(coroutine_skip);
                }

                my_sound.StopSound(current_dialog_in_order.ToString(), false);

            }

            my_particle_system.Play();
            currently_active = true;
            current_dialog = text_num;
            current_dialog_in_order++;
            // dialog_objects needs an entry for each in-order call; the Nth call uses element N-1
            // regardless of text_num.
            Instantiate(dialog_objects[current_dialog_in_order], this.transform, false);
            
            text_background.SetActive(true);

            my_sound.PlaySound(current_dialog_in_order.ToString());
        }
        else
        {
            if (currently_active)
            {
                if (book_texts.Length > 0)
                {
                    coroutine_skip = ActivateBook(book_texts[current_dialog]);
                    StartCoroutine(coroutine_skip);
                }

                my_sound.StopSound(current_dialog.ToString(), false);

            }

            my_particle_system.Play();
            currently_active = true;
            current_dialog = text_num;
            Instantiate(dialog_objects[current_dialog], this.transform, false);
            text_background.SetActive(true);

            // Sounds are looked up by the number as text, so text 3 plays the sound named 3.
            my_sound.PlaySound(text_num.ToString());
        }
        
        if(show_in_order)
        {
            // Only the first two in-order dialogs schedule their own reveal. The first reveals
            // book_texts[1] after in_order_first_delay (5 seconds by default), and the second
            // reveals book_texts[2] after in_order_second_delay.
            if(current_dialog_in_order == 0 && book_texts.Length > 1)
            {
                coroutine = WaitAndActivateBook(in_order_first_delay, book_texts[current_dialog_in_order + 1]);
                StartCoroutine(coroutine);
            }
            else if(current_dialog_in_order == 1 && book_texts.Length > 2)
            {
                coroutine = WaitAndActivateBook(in_order_second_delay, book_texts[current_dialog_in_order + 1]);
                StartCoroutine(coroutine);
            }
        }
        
    }

    public void Hide_Current_Text(float wait_time)
    {
        if (show_in_order)
        {
            // In in-order mode, dialogs are cleared only by the timers or by the next dialog.
            return;
        }
        if (currently_active) {
            if (book_texts.Length > 0)
            {
                coroutine = WaitAndActivateBook(wait_time, book_texts[current_dialog]);
                StartCoroutine(coroutine);
            }

            // FindGameObjectWithTag returns a single object, so each call removes at most one
            // Floating_Text-tagged object.
            Destroy(GameObject.FindGameObjectWithTag("Floating_Text"));
            currently_active = false;
            text_background.SetActive(false);
        }
    }

    /// <summary>
    /// After the wait, clears the dialog unless a newer one has been shown, then after one more
    /// second shows and enables the book text.
    /// </summary>
    System.Collections.IEnumerator WaitAndActivateBook(float waitTime, GameObject my_book_text)
    {
        int my_dialog = dialogs_shown;
        yield return new WaitForSeconds(waitTime);
        my_particle_system.Play();
        if (my_dialog == dialogs_shown)
        {
            Destroy(GameObject.FindGameObjectWithTag("Floating_Text"));
            currently_active = false;
            text_background.SetActive(false);
        }

        yield return new WaitForSeconds(1);
        my_book_text.GetComponent<MeshRenderer>().enabled = true;
        my_book_text.GetComponent<MeshCollider>().enabled = true;
        my_book_text.GetComponent<BoxCollider>().enabled = true;
        my_book_text.GetComponent<Book_Text_Controller>().PlayPS();
        my_book_text.GetComponent<ParticleSystem>().Play();
    }

    /// <summary>
    /// Immediate variant of WaitAndActivateBook, used when a dialog is replaced. It clears without
    /// checking dialogs_shown and, unlike the delayed one, does not call PlayPS.
    /// </summary>
    System.Collections.IEnumerator ActivateBook(GameObject my_book_text)
    {
        my_particle_system.Play();
        Destroy(GameObject.FindGameObjectWithTag("Floating_Text"));
        text_background.SetActive(false);
        currently_active = false;

        yield return new WaitForSeconds(1);
        my_book_text.GetComponent<MeshRenderer>().enabled = true;
        my_book_text.GetComponent<MeshCollider>().enabled = true;
        my_book_text.GetComponent<BoxCollider>().enabled = true;
        my_book_text.GetComponent<ParticleSystem>().Play();
    }
}
