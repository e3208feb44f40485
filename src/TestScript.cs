using UnityEngine;


public class TestScript : MonoBehaviour
{
	[InspectorNote("Sound Setup", "Press '1' to play testSound1 and '2' to play testSound2")]

	public SoundFXRef testSound1;
	public SoundFXRef testSound2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Fires once per press; holding the key does not repeat.
		if (Input.GetKeyDown (KeyCode.Alpha1)) {
			testSound1.PlaySoundAt(transform.position);	
		}
		if (Input.GetKeyDown (KeyCode.Alpha2)) {
			// A fixed world position, independent of this object.
			testSound2.PlaySoundAt(new Vector3(5.0f, 0.0f, 0.0f));	
		}
	}
}
