/*
 * Activates every tab in tabs when this object's trigger touches the object named underground.
 * Start looks that object up by name, replacing any value set in the inspector.
 */
using UnityEngine;

public class Under_Tab_Appear : MonoBehaviour
{
	public GameObject[] tabs;
	public GameObject underground;
	// Use this for initialization
	void Start()
	{
		underground = GameObject.Find("underground");

	}

    private void OnTriggerEnter(Collider col)
    {
		if(col.gameObject == underground)
        {
			Tabs_Appear();
        }
    }

	void Tabs_Appear()
	{
		foreach (GameObject tab in tabs)
		{
			tab.SetActive(true);
		}
	}
}
