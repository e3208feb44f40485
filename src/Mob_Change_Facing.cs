using UnityEngine;

/// <summary>
/// Faces the mob at 0 degrees while its z is falling, otherwise turned 180 degrees.
/// </summary>
public class Mob_Change_Facing : MonoBehaviour
{
    /// <summary>
    /// The z of the previous frame.
    /// </summary>
    float last_z;

    // Start is called before the first frame update
    void Start()
    {
        last_z = transform.position.z;
    }

    // Update is called once per frame
    void Update()
    {
     
        float z  = transform.position.z;  

        if(z < last_z)
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        } 
        else
        {
            transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        last_z = z;
        
    }
}
