using UnityEngine;

public class Abigail_Detector : MonoBehaviour {

    public Move_To_Target mob_move;
    public Abigail_State abigail_state;
    public Patrol_Between patrol_script;

    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter(Collider other)
    {
        // A visible Abigail switches the mob from patrolling to chasing. Nothing here switches it
        // back.
        if(other.tag == "Abigail" && !abigail_state.is_hidden)
        {
            mob_move.enabled = true;
            patrol_script.enabled = false;
        }
    }
}
