/*
 * Removes this object through Object_Manager after the mouse has stayed over it for
 * obj_destory_delay seconds. Re-enabling the object resets the timer.
 */
using UnityEngine;

public class Object_Property : MonoBehaviour
{
    public float deprecated_timer;
    public float obj_destory_delay;
    public bool obj_respawn;

    void OnEnable()
    {
        deprecated_timer = obj_destory_delay;    
    }

    //Destory the ball if there...
    void OnMouseOver()
    {
        deprecated_timer -= Time.deltaTime;
        if(deprecated_timer < 0)
        {
            
            Object_Manager.DestroyObj(this);
        }
    }

}
