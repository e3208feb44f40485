using UnityEngine;

public class Vary_Paper_Meteor : MonoBehaviour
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
        // Red swings from 0 to 0.75 and back every three seconds; green and blue stay zero.
        speech1_color.r = Mathf.PingPong(Time.time/2, 0.75f);
        
        speech1_color.g = 0;
        
        speech1_color.b = 0;
        
        // Writes to a shared material, so every object using it changes too.
        speech1.SetColor("_RimColor", speech1_color);
    }
}
