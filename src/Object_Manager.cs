/*
 * Removes objects for Object_Property. DestroyObj spawns a cloud effect where the object stands,
 * then either destroys it or deactivates it and reactivates it after obj_respawn_delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Object_Manager : MonoBehaviour
{
    public float obj_respawn_delay;
    public static Object_Manager om;
    public Vector3 obj_position;

    public GameObject cloud_effect_prefab;

    // Start is called before the first frame update
    void Start()
    {
        // DestroyObj is static and works through om, so some Object_Manager must have run Start
        // before any object is removed.
        if (om == null)
        {
            om = GameObject.FindGameObjectWithTag("OM").GetComponent<Object_Manager>();
        }
      

    }

    public IEnumerator ObjRespwan(Object_Property obj)
    {
        yield return new WaitForSeconds(obj_respawn_delay);
        obj.gameObject.SetActive(true);
    }

    public static void DestroyObj(Object_Property obj)
    {
         om.obj_position = obj.gameObject.transform.position;
         Instantiate(om.cloud_effect_prefab, om.obj_position, Quaternion.identity);
         if (obj.obj_respawn == false)
         {
             Destroy(obj.gameObject);
         }
         else
         {
             obj.gameObject.SetActive(false);
             // The coroutine runs on the manager because the object just deactivated cannot run
             // coroutines of its own.
             om.StartCoroutine(om.ObjRespwan(obj));
         }
      
    }

}
