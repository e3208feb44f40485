using UnityEngine;

public class Options_Volume_Up : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Step of 0.05, matching volume down.
    /// </summary>
    void Activate()
    {
        AudioListener.volume += .05f;
    }
}
