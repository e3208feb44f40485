/*
 * Keeps the marble hidden until the panel system sits on panel_number with no page turn in
 * progress. From then on it stays shown until the puzzle manager reports the puzzle solved, which
 * hides it again.
 */
using UnityEngine;

public class Enable_Marble : MonoBehaviour {

    public GameObject marble;
    public int panel_number = 22;
    public Single_Puzzle_Manager puzzle_manager;
    public bool marble_picked_up;
    public Panel_Manager panel_system;

    Vector3 start_position;
    bool panel_reached;
    
    bool marble_visible;

	// Use this for initialization
	void Start () {
        start_position = marble.transform.position;
        panel_reached = false;
	}
	
	// Update is called once per frame
	void Update () {
		

        // Any movement from the start position, however small, counts as a pickup, but only after
        // the panel has been reached.
        if (Vector3.Distance(marble.transform.position, start_position) > 0.0f && panel_reached == true)
        {
            marble_picked_up = true;
        }

        if (panel_reached == true || marble_picked_up == true)
        {
            marble_visible = true;
        }else
        {
            marble_visible = false;
        }

        if (panel_reached == true && puzzle_manager.puzzle_solved == true)
        {
            marble_visible = false;
        }

        if (marble_visible == true)
        {
            marble.SetActive(true);
        }else
        {
            marble.SetActive(false);
        }

        // panel_reached is set at the end of the frame, so the marble first appears on the next
        // Update, and nothing here clears it again.
        if (panel_system.current_panel == panel_number && panel_system.page_turning == false)
        {
            panel_reached = true;
        }

	}
}
