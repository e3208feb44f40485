using UnityEngine;

public class Flame_End : MonoBehaviour
{
    private Flame_Starter my_parent;
    // Start is called before the first frame update
    void Start()
    {
        my_parent = transform.parent.GetComponent<Flame_Starter>();
    }


    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Finger")
        {
            // This script only sets the flag; it never resets it.
            my_parent.end_triggered = true;
        }
    }
}
