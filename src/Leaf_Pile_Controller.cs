/*
 * Marks Abigail hidden while she is inside this trigger and visible when she leaves, by setting
 * is_hidden on the assigned Abigail_State and printing the change.
 */
using UnityEngine;

public class Leaf_Pile_Controller : MonoBehaviour {

    public Abigail_State abigail_script;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Abigail")
        {
            abigail_script.is_hidden = true;
            print("abigail is hidden");

        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Abigail") 
        {
            abigail_script.is_hidden = false;
            print("abigail is visible");

        }
    }

}
