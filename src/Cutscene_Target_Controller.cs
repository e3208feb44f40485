/*
 * When an Enemy enters, its Move_To_Target is pointed at return_target but paused, the stakes
 * appear and a pull sound plays. Four seconds later the ropes appear with a bridge sound. From
 * then on, Update re-enables the mob's movement and turns it to 180 degrees on y each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cutscene_Target_Controller : MonoBehaviour {

    public GameObject return_target;
    public GameObject left_stake, right_stake, left_rope, right_rope;

    SoundManager sound_script;
    GameObject mob;
    IEnumerator coroutine;
    IEnumerator coroutine_return;
    bool bridge_up;
    // Use this for initialization
    void Start () {
        sound_script = GameObject.FindGameObjectWithTag("Music_System").
            GetComponent<SoundManager>();
	}
	
	// Update is called once per frame
	void Update () {
        // Unity's null check also treats a destroyed mob as null, which ends this per-frame work.
        if (bridge_up && mob != null)
        {
            Move_To_Target target_script = mob.GetComponent<Move_To_Target>();
            target_script.enabled = true;
            mob.transform.rotation = Quaternion.Euler(0, 180, 0); 
        }
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            coroutine = PullUpBridge();
            StartCoroutine(coroutine);
            // A later Enemy replaces mob and starts another bridge coroutine.
            mob = other.gameObject;
            Move_To_Target target_script = mob.GetComponent<Move_To_Target>();
            target_script.target = return_target;
            target_script.enabled = false;
            sound_script.PlaySound("BRIDGEPULL_SOUNDFX");
        }
    }

    IEnumerator PullUpBridge ()
    {
        left_stake.SetActive(true);
        right_stake.SetActive(true);
        yield return new WaitForSeconds(4.0f);
        sound_script.PlaySound("BRIDGE_SOUNDFX");
        left_rope.SetActive(true);
        right_rope.SetActive(true);
        bridge_up = true;
    }
}
