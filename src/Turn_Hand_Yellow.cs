using UnityEngine;

/// <summary>
/// Tells the touch feedback script when this trigger overlaps a Meteor-tagged collider.
/// </summary>
public class Turn_Hand_Yellow : MonoBehaviour
{
	public Touch_Feedback touch_script;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

    private void OnTriggerEnter(Collider other)
    {
		// Enter sets the flag and exit clears it, so two overlapping meteors clear it when the
		// first one leaves.
		if(other.tag == "Meteor")
        {
			touch_script.on_object = true;
		}
    }

    private void OnTriggerExit(Collider other)
    {
		if (other.tag == "Meteor")
		{
			touch_script.on_object = false;
		}
	}
}
