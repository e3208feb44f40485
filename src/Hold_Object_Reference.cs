/*
 * Holds one GameObject reference, set in the Inspector, for other components to read.
 */
using UnityEngine;

public class Hold_Object_Reference : MonoBehaviour
{
    public GameObject given_object;
    
}
