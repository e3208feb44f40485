/*
 * At Start, fills target_veggies with every GameObject tagged Tenuous_Veggies, including inactive
 * ones, which FindObjectsOfTypeAll also returns.
 */
using System.Collections.Generic;
using UnityEngine;

public class add_vege_tremble : MonoBehaviour 
{
	public List<GameObject> target_veggies;

	// Use this for initialization
	void Start () 
	{
		target_veggies = new List<GameObject>();
		GameObject[] randoms = Resources.FindObjectsOfTypeAll(typeof(GameObject)) as GameObject[];
		foreach(GameObject random in randoms)
		{
			if (random.tag == "Tenuous_Veggies")
			{
				target_veggies.Add(random);
			}
		}
	}
}
