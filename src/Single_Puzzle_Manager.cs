using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Watches for the puzzle's solved state and plays the solve sequence once. The puzzle counts as
/// solved when test_object sits at target_object's pose while panel 20 is current. The sequence
/// buries the fire-tagged object, hides the test marble, sets the marbles rotating and levitating,
/// and triggers the altar animation and particles. It then sends Abigail behind the pillar, locks
/// both hands' movement and shows the meteor marks. The pose test relies on Single_Puzzle_Snap
/// copying the snap point's transform onto the marble. Unity's Vector3 and Quaternion equality
/// allow only a tiny tolerance.
/// </summary>
public class Single_Puzzle_Manager : MonoBehaviour
{
    public List<GameObject> marbles = new List<GameObject>();

    /// <summary>
    /// The parameter name is hashed once so SetBool avoids a string lookup per call.
    /// </summary>
    private int meteor_animator_hash_altar_activated = Animator.StringToHash("Altar_Activated");    
    public GameObject target_object;
    public GameObject test_object;

    /// <summary>
    /// Overwritten at solve time by the fire-tagged lookup.
    /// </summary>
    public GameObject pause_wand;

    public Enable_For_Autorun off_star;

    public Panel_Manager panel_system;

    GameObject[] hand_objects;
    Right_Hand_Select right_hand_select_script;

    Left_Hand_Select left_hand_select_script;

    //For sister's movement
    public NavMeshAgent abigail;

    public Animator meteor_animator;

    public GameObject behind_pillar;

    //For rune marbles
    public List<ParticleSystem> altar_ps = new List<ParticleSystem>();

    public List<GameObject> meteor_marks = new List<GameObject>();

    public bool puzzle_solved;

    private bool off_star_disabled_once = false;

    Enable_Marble marble_enabler;

    // Use this for initialization
    void Start ()
    {
        marble_enabler = gameObject.GetComponent<Enable_Marble>();

        // Inspector references are kept; the tag lookups run only when a field was left empty.
        if (!panel_system) panel_system = GameObject.FindGameObjectWithTag("Panel_System").GetComponent<Panel_Manager>();
        if (!abigail) abigail = GameObject.FindGameObjectWithTag("Abigail").GetComponent<NavMeshAgent>();

        hand_objects = GameObject.FindGameObjectsWithTag("Finger");

        // If several Finger objects carry the same hand component, the last one found is kept.
        for (int i = 0; i < hand_objects.Length; i++)
        {
            if (hand_objects[i].GetComponent<Left_Hand_Select>() != null)
            {
                left_hand_select_script = hand_objects[i].GetComponent<Left_Hand_Select>();
            }
            if (hand_objects[i].GetComponent<Right_Hand_Select>() != null)
            {
                right_hand_select_script = hand_objects[i].GetComponent<Right_Hand_Select>();
            }

        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        //check if marble is beneath the pedestal
        if ((test_object.transform.position == target_object.transform.position) && (test_object.transform.rotation == target_object.transform.rotation) && puzzle_solved == false && panel_system.current_panel == 20)
        {
            // Set first, so the sequence never runs a second time.
            puzzle_solved = true;

            //make pause wand start buried

            pause_wand = GameObject.FindGameObjectWithTag("fire");
            // FindGameObjectWithTag only finds active objects, so nothing happens when no active
            // fire-tagged object exists.
            if (pause_wand != null)
            {
                pause_wand.SetActive(false);
            }

            marble_enabler.enabled = false;

            test_object.SetActive(false);

            for(int i = 0; i < marbles.Count; i++)
            {
                // Every marble must carry both Rotate_Object and Levitate.
                marbles[i].GetComponent<Rotate_Object>().enabled = true;
                marbles[i].GetComponent<Levitate>().enabled = true;
            }

            // GetComponent still finds components on the now inactive test object.
            test_object.GetComponent<OVRGrabbable>().enabled = false;

            meteor_animator.SetBool(meteor_animator_hash_altar_activated, true);

            for (int i = 0; i < altar_ps.Count; i++)
            {
                altar_ps[i].Play();
            }

            abigail.destination = behind_pillar.transform.position;
            left_hand_select_script.sister_can_move = false;
            // Both flags stay false until another component sets them back.
            right_hand_select_script.sister_can_move = false;

            for (int i = 0; i < meteor_marks.Count; i++)
            {
                meteor_marks[i].SetActive(true);
            }
        }
	}
}
