/*
 * Moves a physical button between its start position and start minus distance. A Hand entering the
 * trigger sends it toward the end with a press sound, and leaving sends it back with a release
 * sound. Update interpolates each move, and the getters expose the pressed state, whether the
 * press began at the start position, and whether the end was last reached.
 */
using UnityEngine;

public class Desk_Button : MonoBehaviour {
    public GameObject button;
    public float speed = 1.0f;
    [Tooltip("Start_position - distance = end_position")]
    public Vector3 distance = new Vector3(0f, 0f, 0f);
    Vector3 start_position;
    Vector3 end_position;
    Vector3 current_position;
    Vector3 dest_position;

    float startTime;
    float journeyLength;

    bool pressed_at_start;
    bool button_pressed;
    bool end_reached;

    AudioSource[] button_sfx;
    // Use this for initialization
    void Start () {

        start_position = button.transform.position;
        end_position = start_position - distance;
        current_position = start_position;
        dest_position = start_position;
        // Expects at least two AudioSources: index 0 for press and index 1 for release.
        button_sfx = GetComponents<AudioSource>();
        pressed_at_start = true;
        button_pressed = false;
        end_reached = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (button.transform.position != dest_position)
        {
            // The fraction is elapsed time times speed, divided by the leg's length, and Lerp
            // clamps it at 1. For a leg of 0.05 with speed 1, the button arrives after 0.05
            // seconds.
            journeyLength = Vector3.Distance(current_position, dest_position);
			float distCovered = (Time.time - startTime) * speed;
			float fracJourney = distCovered / journeyLength;
			button.transform.position = Vector3.Lerp(current_position, dest_position, fracJourney);
        }

        // Unity's Vector3 == compares approximately, so arriving by Lerp still matches these
        // positions. Between them, end_reached keeps its last value.
        if (button.transform.position == start_position)
        {
            end_reached = false;
        }
        else if (button.transform.position == end_position)
        {
            end_reached = true;
        }
	}


    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Hand"))
        {
            button_pressed = true;
            if (button.transform.position == start_position)
            {
                pressed_at_start = true;
            }
            else
            {
                pressed_at_start = false;
            }
            
            button_sfx[0].Stop();
            button_sfx[1].Stop();
            button_sfx[0].Play();
            

            // Starting each leg from the current position lets a release mid-press reverse
            // smoothly.
            current_position = button.transform.position;
			dest_position = end_position;
			startTime = Time.time;
            button_pressed = true;
        }
    }


    void OnTriggerExit(Collider other) {
        
        if (other.CompareTag("Hand"))
        {
            button_sfx[0].Stop();
            button_sfx[1].Stop();
            button_sfx[1].Play();
            
            button_pressed = false;
            current_position = button.transform.position;
            dest_position = start_position;
            startTime = Time.time;
            button_pressed = false;
        }
    }

    public bool GetButtonPressed()
    {
        return button_pressed;
    }

    public bool GetPressedAtStart()
    {
        return pressed_at_start;
    }

    public bool GetEndReached()
    {
        return end_reached;
    }

}
