using UnityEngine;

public class Billboard : MonoBehaviour
{
    [Tooltip("The target where this object will face.")]
    public GameObject target;

    // Update is called once per frame
    void Update()
    {
        // Points local +z at the target every frame.
        transform.LookAt(target.transform);
    }

    // In case you need to reset the rotation of this object when the scene loads
    public void ResetRotation()
    {
        // Sets -90 degrees about y, which LookAt overwrites on the next Update.
        transform.rotation = Quaternion.Euler(0, -90, 0);
    }
}
