using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Opens the next panel ball once Abigail reaches this trigger.
/// </summary>
public class Ch_0_2_BookText : MonoBehaviour
{
    public GameObject next_panel_ball;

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
        // Only the "Abigail" tag counts; other colliders pass through.
        if (other.tag =="Abigail")
        {
           ActivateNextBall();   
        }
    }

    void ActivateNextBall()
    {
        next_panel_ball.SetActive(true);
    }
}
