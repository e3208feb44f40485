using UnityEngine;

/// <summary>
/// The wand that opens the pause menu when the pointers send it Activate.
/// </summary>
public class Pause_Wand : MonoBehaviour
{
    void Activate()
    {
        GameObject.FindGameObjectWithTag("Pause_Manager").GetComponent<Pause_Menu>().Pause();
    }
}
