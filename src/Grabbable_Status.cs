/*
 * Holds two saved poses for a grabbable object. The try_inits pose is recorded at Start, while the
 * inits pose is recorded by the first Initialize_Tranform call and kept after that. respawn is a
 * plain flag with a default of false.
 */
using UnityEngine;

public class Grabbable_Status : MonoBehaviour
{
    [HideInInspector]
    public bool initialized;
    public bool respawn = false;
    [HideInInspector]
    public Vector3 inits_positon = Vector3.zero;
    [HideInInspector]
    public Quaternion inits_rotation = Quaternion.identity;
    [HideInInspector]
    public Vector3 try_inits_positon = Vector3.zero;
    [HideInInspector]
    public Quaternion try_inits_rotation = Quaternion.identity;

    void Start()
    {
        initialized = false;
        try_inits_positon = gameObject.transform.position;
        try_inits_rotation = gameObject.transform.rotation;
    }

    /// <summary>
    /// Later calls are ignored, so the first recorded pose wins.
    /// </summary>
    public void Initialize_Tranform()
    {
        if (initialized == false)
        {
            inits_positon = gameObject.transform.position;
            inits_rotation = gameObject.transform.rotation;
            initialized = true;

        }
    }
	
    void Update()
    {

    }

}
