/*
 * Destroys its own GameObject whenever this component is disabled.
 */
using UnityEngine;

public class Destroy_On_Disable : MonoBehaviour
{
    void OnDisable()
    {
        Destroy(gameObject);
    }
}
