/*
 * Tells whatever enters this trigger to stop respawning and whatever leaves it to start again, if
 * that object handles those messages.
 */
using UnityEngine;

public class Item_Respawn : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
        other.gameObject.SendMessage("StopRespawn", null, SendMessageOptions.DontRequireReceiver);
    }

    void OnTriggerExit(Collider other)
    {
        other.gameObject.SendMessage("StartRespawn", null, SendMessageOptions.DontRequireReceiver);
    }
}
