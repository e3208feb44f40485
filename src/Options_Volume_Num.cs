using UnityEngine;

public class Options_Volume_Num : MonoBehaviour {

    TextMesh my_text;

    // Use this for initialization
    void Start()
    {
        // Requires a TextMesh on this object.
        my_text = GetComponent<TextMesh>();
    }

    // Update is called once per frame
    void Update()
    {
        // Two decimals, so 0.95 shows as "0.95".
        my_text.text = AudioListener.volume.ToString("F2");
    }
}
