using UnityEngine;

/// <summary>
/// Pins the object to its start position and rotation on locked axes until it travels past all
/// three thresholds together.
/// </summary>
public class Tab_Locker : MonoBehaviour
{
    public float minx_travel;
    public float miny_travel;
    public float minz_travel;

    public bool lock_x;
    public bool lock_y;
    public bool lock_z;
    Vector3 initial_position;
    Vector3 initial_eulerAngles;

    bool lock_tab = true;
    bool relock_tab;


    // Start is called before the first frame update
    void Start()
    {
        initial_position = gameObject.transform.position;
        initial_eulerAngles = gameObject.transform.eulerAngles;
    }

    // Update is called once per frame
    void Update()
    {

        Vector3 tab_position = gameObject.transform.position;

        // Once unlocked and 1 unit or more from its start, it locks again when moved back within 1
        // unit of its start, snapping to that start.
        if (relock_tab)
        {
            if (Vector3.Distance(tab_position, initial_position) < 1.0f)
            {
                tab_position = initial_position;
                lock_tab = true;
                relock_tab = false;
            }
        }


        // All three differences must exceed their minimums together; with a zero minimum, that
        // axis must still move in the positive direction.
        if (tab_position.x - initial_position.x > minx_travel && tab_position.y - initial_position.y > miny_travel && tab_position.z - initial_position.z > minz_travel) {
            lock_tab = false;
            relock_tab = Vector3.Distance(tab_position, initial_position) >= 1.0f;
        }
        

        if(lock_tab)
        {
            if(lock_x)
            {
                tab_position.x = initial_position.x;
            }
            if(lock_y)
            {
                tab_position.y = initial_position.y;
            }
            if (lock_z)
            {
                tab_position.z = initial_position.z;
            }

            gameObject.transform.position = tab_position;
            gameObject.transform.eulerAngles = initial_eulerAngles;
        }
        else
        {
            return;
        }
        
    }

    public bool Tab_Locked()
    {
        return lock_tab;
    }
}
