using UnityEngine;

/// <summary>
/// Lights its flame once Flame_End, its child, reports that a finger reached the end.
/// </summary>
public class Flame_Starter : MonoBehaviour
{
    public GameObject flame;
    public bool end_triggered;

    // Update is called once per frame
    void Update()
    {
        if (end_triggered && !flame.activeSelf)
        {
            flame.SetActive(true);
        }
    }
}
