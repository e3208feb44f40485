/*
 * Base class whose Behavior does nothing; subclasses override it to supply their action.
 */
using UnityEngine;


public class Generic_Behavior_Script : MonoBehaviour
{
    public virtual void Behavior()
    {

    }
}
