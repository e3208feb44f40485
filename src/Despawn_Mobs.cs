/*
 * Destroys every object that enters this trigger whose tag equals object_tag, logging each entry
 * first.
 */
using UnityEngine;

public class Despawn_Mobs : MonoBehaviour
{
    public string object_tag = "Enemy";
    void OnTriggerEnter(Collider other)
    {
        print(other + " " +  object_tag);
        if (other.gameObject.tag  == object_tag)
        {
            Destroy(other.gameObject);
        }
    }
}
