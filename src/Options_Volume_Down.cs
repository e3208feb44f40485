using UnityEngine;

public class Options_Volume_Down : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Not clamped here; AudioListener.volume itself limits the range.
    /// </summary>
    void Activate()
    {
        AudioListener.volume -= .05f;
    }
}
