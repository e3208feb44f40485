using UnityEngine;

public class Vary_Speech_1 : MonoBehaviour
{
    public Material speech1;
    private Color speech1_color;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Red and green move together, from black to a dim yellow and back, every 1.5 s.
        speech1_color.r = Mathf.PingPong(Time.time, 0.75f);
        
        speech1_color.g = Mathf.PingPong(Time.time, 0.75f);
        
        speech1_color.b = 0;
        
        // Changes the shared material asset for every object that uses it.
        speech1.SetColor("_RimColor", speech1_color);
    }
}
