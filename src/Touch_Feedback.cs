using UnityEngine;

/// <summary>
/// On a hand anchor: Turn_Hand_Yellow sets on_object while the hand touches the meteor, and
/// Change_Color reads it.
/// </summary>
public class Touch_Feedback : MonoBehaviour
{
    public bool on_object;
}
