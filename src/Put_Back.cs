/*
 * Acts as a return zone. Any object touching this collider that has an OVRGrabbable and is not
 * held is reset to its stored pose. The reset only happens when the object's Grabbable_Status is
 * enabled and its respawn flag is set. OnCollisionStay repeats this each physics step while
 * contact lasts.
 */
using UnityEngine;

public class Put_Back : MonoBehaviour
{

    void OnCollisionStay(Collision col)
    {
        GameObject my_obj = col.gameObject;

        // A held object is left alone, so dropping it onto the zone is what returns it.
        if ((my_obj.GetComponent<OVRGrabbable>() != null) && !my_obj.GetComponent<OVRGrabbable>().isGrabbed)
        {
            DestroyGrabbable(my_obj);
        }
    }

    private void DestroyGrabbable(GameObject obj)
    {
        if (obj.GetComponent<Grabbable_Status>() != null)
        {
            Grabbable_Status my_grabbable_status = obj.GetComponent<Grabbable_Status>();

            if (my_grabbable_status.enabled == true)
            {
                if (my_grabbable_status.respawn == true)
                {
                    // The object is deactivated and made kinematic while its transform is moved,
                    // then reactivated and made non-kinematic afterwards.
                    obj.SetActive(false);
                    obj.GetComponent<Rigidbody>().isKinematic = true;

                    // Before initialization the try_inits pose is used instead, and a log line is
                    // written.
                    if (my_grabbable_status.initialized == true)
                    {
                        obj.transform.position = my_grabbable_status.inits_positon;
                        obj.transform.rotation = my_grabbable_status.inits_rotation;
                    }
                    else
                    {
                        obj.transform.position = my_grabbable_status.try_inits_positon;
                        obj.transform.rotation = my_grabbable_status.try_inits_rotation;

                        Debug.Log("Tried to respawn an object, but it has not been initialized yet.");
                    }

                    obj.SetActive(true);
                    obj.GetComponent<Rigidbody>().isKinematic = false;
                }
            }
        }
    }
}
