/*
 * Records the object's world position and rotation at Start and restores them each time the object
 * is enabled again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Reset_Position_On_Enable : MonoBehaviour
{
    Transform current_position;
    Vector3 start_position;
    Quaternion start_rotation;
    // Start is called before the first frame update
    void Start()
    {
        current_position = gameObject.GetComponent<Transform>();
        start_position = current_position.position;
        start_rotation = current_position.rotation;
    }

    void OnEnable()
    {
        // On first enable, OnEnable runs before Start, so current_position is still unset and
        // nothing is restored.
        if (current_position)
        {
            current_position.SetPositionAndRotation(start_position, start_rotation);
        }
    }
}
