using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves its object toward end_position and destroys it after distance/30 seconds, whatever the
/// speed.
/// </summary>
public class Text_Effect_Controller : MonoBehaviour
{
	public float speed = 5;
	public Vector3 end_position = new Vector3(0, 70, 0);

	Vector3 target_pos;
	IEnumerator coroutine;


	// Use this for initialization
	void Start()
	{
		//get distance between positions
		float distance = Vector3.Distance(end_position, this.transform.position);

		// Lifetime is fixed here from the start position; a later change_destination or
		// change_speed does not change it.
		coroutine = WaitAndDestroy(distance / (30));
		StartCoroutine(coroutine);
	}

	// Update is called once per frame
	void Update()
	{
		//move object
		float step = speed * Time.deltaTime;
		target_pos = end_position;
		// MoveTowards stops exactly at the target and never overshoots.
		this.transform.position = Vector3.MoveTowards(this.transform.position, target_pos, step);
	}

	IEnumerator WaitAndDestroy(float waitTime)
	{
		//Delays the destruction of the particle.
		yield return new WaitForSeconds(waitTime);
		Destroy(this.gameObject);
	}

	public void change_speed(float given_speed)
    {
		speed = given_speed;
    }

	public void change_destination(Vector3 given_destination)
    {
		end_position = given_destination;
    }
}
