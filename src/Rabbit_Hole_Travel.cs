using UnityEngine;
//Part of travel system that handles when a rabbit interacts with a rabbit hole
//Mostly to make the trigger dynamic
public class Rabbit_Hole_Travel : MonoBehaviour 
{
	//All big rcoks in the scene
	//*Not in use
	private GameObject[] big_rocks, fires;
	//The manager script holder
	private Rabbit_Manager travel_script;
	//Currently focused big rock
	[HideInInspector]
	public GameObject active_rock;
	public bool big_rock, skip=true;

	void Start()
	{
		//Hole pretty much can't exist without its manager
		travel_script = GameObject.FindWithTag("RabbitHoles").GetComponent<Rabbit_Manager>();
	}
	//This is the part where the holes move the rabbits
	void OnTriggerStay(Collider col)
	{
		//If the collider touch it is the sister, and the holes are not currently being used by the rabbit
		bool can_go = col.gameObject == travel_script.sister && !travel_script.sis_travel;
		//if a player rabbit goes on a rabbit hole without a big rock in front of it, the hole moves the player rabbit
		if (can_go && !big_rock)
		{
			//Mmove the rabbit and skip building the rabbit hole, becuse it already exists.
			travel_script.RabbitTravel(gameObject, skip);
		}
		//If the rabbit is a big rock
		if (col.gameObject.CompareTag("big_rock"))
		{
			// Set after the travel check, so a rock only blocks travel from the next physics step.
			big_rock = true;
		}
	}
	//When a big rock exits a big rock, past tense, the variable "big rock" is set to false to be reset
	void OnTriggerExit(Collider col)
	{
		// Any one rock leaving clears the flag, even if another rock is still inside.
		if (col.gameObject.CompareTag("big_rock"))
		{
			big_rock = false;
		}
	}
}
