using UnityEngine;

public class Sub_Text_Color_Lerp : MonoBehaviour
{
	private TextMesh text_mesh;

	// Use this for initialization
	void Start()
	{
		text_mesh = this.gameObject.GetComponent<TextMesh>();

	}

	// Update is called once per frame
	void Update()
	{
		if (text_mesh != null)
		{
			// Channels above 1 are clamped, so this lerps from clear white to opaque white and
			// back once a second.
			text_mesh.color = Color.Lerp(new Color(255, 255, 255, 0 / 255), Color.white, Mathf.PingPong(Time.time, 1));
		}
	}
}
