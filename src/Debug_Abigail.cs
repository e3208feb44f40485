using UnityEngine;

/// <summary>
/// Logs the sister's position every frame.
/// </summary>
public class Debug_Abigail : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        Debug.Log("Sister Pos:" + transform.position);
    }
}
