/*
 * Each frame, turns the to_enable objects on when this MeshRenderer is enabled and both hand
 * selection scripts report sister_can_move, and turns them off otherwise. Start finds those
 * scripts on objects tagged Finger; if several objects carry one, the last one found is kept.
 */
using System.Collections.Generic;
using UnityEngine;

public class Text_Particle_Enable : MonoBehaviour
{
	public List<GameObject> to_enable = new List<GameObject>();
	private MeshRenderer obj_renderer;
	private GameObject[] hand_objects;
	private Left_Hand_Select left_hand_select_script;
	private Right_Hand_Select right_hand_select_script;

	// Use this for initialization
	void Start()
	{
		obj_renderer = this.gameObject.GetComponent<MeshRenderer>();
		hand_objects = GameObject.FindGameObjectsWithTag("Finger");

		for(int i = 0; i < hand_objects.Length; i++)
        {
			if(hand_objects[i].GetComponent<Left_Hand_Select>() != null)
            {
				left_hand_select_script = hand_objects[i].GetComponent<Left_Hand_Select>();
			}
			if (hand_objects[i].GetComponent<Right_Hand_Select>() != null)
			{
				right_hand_select_script = hand_objects[i].GetComponent<Right_Hand_Select>();
			}
		}
	}

	// Update is called once per frame
	void Update()
	{
		// Both hand scripts must have been found in Start, because they are read here without null
		// checks.
		if(obj_renderer.enabled && left_hand_select_script.sister_can_move && right_hand_select_script.sister_can_move)
        {
			for(int i = 0; i < to_enable.Count; i++)
            {
				to_enable[i].SetActive(true);
            }
        }

		else
        {
			for (int i = 0; i < to_enable.Count; i++)
			{
				to_enable[i].SetActive(false);
			}
		}

	}
}
