using UnityEngine;

/// <summary>
/// While enabled, spins its object by degrees_per_second about its own axes.
/// </summary>
public class Rotate_Object : MonoBehaviour
{
    public Vector3 degrees_per_second = new Vector3(0, 45, 0);

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(degrees_per_second * Time.deltaTime);
    }
}
