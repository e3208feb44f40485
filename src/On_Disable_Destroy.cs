/*
 * Destroys its GameObject as soon as this component or its object is disabled.
 */
using UnityEngine;

public class On_Disable_Destroy : MonoBehaviour
{
    private void OnDisable()
    {
        Destroy(this.gameObject);
    }
}
