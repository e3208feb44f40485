using UnityEngine;

/// <summary>
/// Sets global gravity for every physics body in the scene.
/// </summary>
public class Gravity : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Much stronger than Earth's default of about -9.81, so objects fall quickly at this
        // scene's scale.
        UnityEngine.Physics.gravity = new Vector3(0, -250.0F, 0);
    }
}
