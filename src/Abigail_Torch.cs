using UnityEngine;

/// <summary>
/// A torch on one of Abigail's models, lit by showing its flame object.
/// </summary>
public class Abigail_Torch : MonoBehaviour
{
    public GameObject flame;

    /// <summary>
    /// Switches the torch between unlit and lit.
    /// </summary>
    public void changeState()
    {
        flame.SetActive(!flame.activeSelf);
    }
}
