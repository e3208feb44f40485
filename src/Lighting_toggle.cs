using UnityEngine;

/// <summary>
/// Turns the listed lights off while this component is enabled and back on when it is disabled.
/// </summary>
public class Lighting_toggle : MonoBehaviour
{
    public GameObject[] lights;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Every entry in lights must carry a Light component, or this loop throws on it.
    /// </summary>
    void OnEnable()
    {
        foreach(GameObject light in lights)
        {
           light.GetComponent<Light>().enabled = false;
        }

    }

    void OnDisable()
    {
        foreach(GameObject light in lights)
        {
           light.GetComponent<Light>().enabled = true;
        }

    }
}
