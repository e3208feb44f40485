using UnityEngine;

/// <summary>
/// Switches both particle objects off while the mesh is hidden; it never switches them back on.
/// </summary>
public class Turn_Off_PS_If_Inactive : MonoBehaviour
{
	public GameObject first_PS;
	public GameObject second_PS;

	private MeshRenderer my_renderer;

	// Use this for initialization
	void Start()
	{
		my_renderer = this.gameObject.GetComponent<MeshRenderer>();
	}

	// Update is called once per frame
	void Update()
	{
		if(!my_renderer.enabled)
        {
			first_PS.SetActive(false);
			second_PS.SetActive(false);
        }
	}
}
