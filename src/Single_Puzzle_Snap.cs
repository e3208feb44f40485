/*
 * While a Marble-tagged collider stays inside this trigger and panel 20 is current, copies this
 * transform's position and rotation onto it every physics step and activates altar_marble.
 */
using UnityEngine;

public class Single_Puzzle_Snap : MonoBehaviour
{

    public Panel_Manager panel_system;
    public GameObject altar_marble;

    void Start()
    {
        // The tag lookup runs only when the inspector left the field empty.
        if (!panel_system) panel_system = GameObject.FindGameObjectWithTag("Panel_System").GetComponent<Panel_Manager>();
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Marble" && panel_system.current_panel == 20)
        {
            other.gameObject.transform.position = transform.position;
            other.gameObject.transform.rotation = transform.rotation;
            altar_marble.SetActive(true);
        }
    }

}
