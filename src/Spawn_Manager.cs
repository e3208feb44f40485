/*
 * Builds a flat list of spawn Transforms, three for each panel from Panel_Manager in panel order,
 * so panel n owns slots 3n, 3n+1 and 3n+2. On the first Update it places Abigail at the left slot
 * for the value of panel_count(). Spawner and SpawnerLocation both index the list with
 * panel_count() times 3. dl switches on debug logging.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Spawn_Manager : MonoBehaviour
{
	private List<GameObject> panels;
	public GameObject panelSystem;
	private Panel_Manager panel_script;
	public bool dl;

	public List<Transform> spawn_points = new List<Transform>();
	public GameObject abigail;
	private NavMeshAgent sister_nav;
	private Panel p;
	/// <summary>
	/// Delays the first spawn to Update, so spawn_points has already been filled by Start.
	/// </summary>
	private bool once_only = true;

	// Use this for initialization
	void Start()
	{
		abigail = GameObject.Find("Abigail");
		panelSystem = GameObject.FindWithTag("Panel_System");

		panel_script = panelSystem.GetComponent<Panel_Manager>();
		panels = panel_script.getPanels();

        for(int i = 0; i < panels.Count; i++)
        {
			p = panels[i].GetComponent<Panel>();
			spawn_points.Add(p.getSpawn(0));
			spawn_points.Add(p.getSpawn(1));
			spawn_points.Add(p.getSpawn(2));
		}
	}

	private void Update()
	{
		if(once_only)
        {
			Spawner(0, 0);
			once_only = false;
		}
	}

	public void Spawner(int spawn_type, int sister_avatar)
	{
		// For example, a panel_count() of 2 gives 6, so left uses index 6 and right uses index 7.
		int location_pos = panel_script.panel_count() * 3;

		if (spawn_type == 0) //0 = left
		{
			if(dl)
				Debug.Log("SpawnManager - Spawning Abigail on Left Spawn of panel " + panel_script.panel_count() + ".");
			SpawnSister(spawn_points[location_pos + spawn_type]);
		}
		else if (spawn_type == 1) //1 = right
		{
			if (dl)
				Debug.Log("SpawnManager - Spawning Abigail on Right Spawn of panel " + panel_script.panel_count() + ".");
			SpawnSister(spawn_points[location_pos + spawn_type]);
		}
		else if (spawn_type == 2) //2 = special spawn
		{
			if (dl)
				Debug.Log("SpawnManager - Spawning Abigail on Special Spawn of panel " + panel_script.panel_count() + ".");
		}
	}

    private void DeleteSister()
    {
		if(dl)
			Debug.Log("SpawnManager - Deleting Abigail.");
		Destroy(abigail);
    }

    private void SpawnSister(Transform new_location)
    {
		if(dl)
			Debug.Log("SpawnManager - Spawning Abigail to location " + new_location + ".");
		// The destination is set to the new spot before the warp, so afterwards the agent has no
		// other point to walk to.
		sister_nav = abigail.GetComponent<NavMeshAgent>();
		sister_nav.SetDestination(new_location.position);
		abigail.transform.position = new_location.position;
		sister_nav.Warp(new_location.position);
	}

	public Vector3 SpawnerLocation(int spawn_value)
    {
		if (dl)
			Debug.Log("SpawnManager - Calling SpawnerLocation.");

		// A spawn_value of 0, 1 or 2 selects the left, right or special slot; there is no check
		// beyond the list's own bounds.
		int location_pos = panel_script.panel_count() * 3 + spawn_value;
		return spawn_points[location_pos].position;
	}

}
