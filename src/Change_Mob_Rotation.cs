using UnityEngine;

/// <summary>
/// Turns each enemy entering this trigger to a fixed angle set in the inspector.
/// </summary>
public class Change_Mob_Rotation : MonoBehaviour
{

    public float rotation_x;
    public float rotation_z;
    public float rotation_y = 180;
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
            // Sets the rotation outright, so the enemy's facing before it entered is lost.
            other.gameObject.transform.rotation =
           Quaternion.Euler(rotation_x, rotation_y, rotation_z);
        }

    }
}
