using UnityEngine;

/// <summary>
/// Turns back one panel for every enemy that reaches this target.
/// </summary>
public class Cutscene_Return_Target_Controller : MonoBehaviour
{

    public Panel_Manager panel_system;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            Destroy(other.gameObject);
            panel_system.turn_prev_panel();
        }
    }


}
