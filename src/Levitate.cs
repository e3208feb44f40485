/*
 * Bobs the object between its position at enable time and a point float_range units higher, moving
 * at speed units per second and reversing at each end. On disable, it can snap back to the start
 * and turns this component off.
 */
using UnityEngine;

public class Levitate : MonoBehaviour
{
    [Range(1, 10)]
    public float float_range = 2;
    [Range(1, 10)]
    public float speed = 1;
    public bool off_when_disabled;

    bool direction = true;
    float start_time;
    float journey_length;
    Vector3 start_position;
    Vector3 dest_position;
    // Start is called before the first frame update
    void Start()
    {
        start_time = Time.time;
        start_position = gameObject.transform.position;
        direction = true;
        dest_position = start_position;
        dest_position.y += float_range;
        // Only y differs between the two points, so journey_length always equals float_range.
        journey_length = Vector3.Distance(start_position, dest_position);
    }

    private void OnEnable()
    {
        start_time = Time.time;
        start_position = gameObject.transform.position;
        direction = true;
        dest_position = start_position;
        dest_position.y += float_range;
        journey_length = Vector3.Distance(start_position, dest_position);
    }

    private void OnDisable()
    {
        if (off_when_disabled)
        {
            transform.position = start_position;
        }
        // Because the component switches itself off, reactivating the GameObject does not restart
        // the motion; enabled must be set true again.
        enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (direction)
        {
            // Example: speed 1 and float_range 2 give fracJourney 0.5 after one second, so the
            // object sits halfway up; Lerp clamps once the fraction passes 1.
            float distance_t = (Time.time - start_time) * speed;
            float fracJourney = distance_t / journey_length;
            gameObject.transform.position = Vector3.Lerp(start_position, dest_position, fracJourney);
        }
        else
        {
            float distance_t = (Time.time - start_time) * speed;
            float fracJourney = distance_t / journey_length;
            gameObject.transform.position = Vector3.Lerp(dest_position, start_position, fracJourney);
        }
        // Lerp clamps at the endpoint, so the y test becomes true there; the leg then flips and
        // the timer restarts from now.
        if ((direction && gameObject.transform.position.y >= dest_position.y) || (!direction && gameObject.transform.position.y <= start_position.y))
        {
            direction = !direction;
            start_time = Time.time;
        }
    }
}
