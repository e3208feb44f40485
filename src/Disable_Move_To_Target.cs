/*
 * At start, turns off the Move_To_Target component on each mob in the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Disable_Move_To_Target : MonoBehaviour {

    public List<GameObject> mobs = new List<GameObject>();
    // Use this for initialization
    void Start () {
		foreach (GameObject mob in mobs)
        {
            Move_To_Target target_script = mob.GetComponent<Move_To_Target>();
            target_script.enabled = false;
        }
	}
}
