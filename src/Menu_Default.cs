using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Shows the default menu title unless a hover handler cleared is_active this frame.
/// </summary>
public class Menu_Default : MonoBehaviour
{

    Text menu_text;

    public bool is_active;

    // Start is called before the first frame update
    void Start()
    {
        menu_text = GetComponent<Text>();
        is_active = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(is_active)
        {
            menu_text.text =
            "Main Menu" + "\n" +
            " " + "\n" +
            " " + "\n";
        }
        else
        {
            // Re-arming here means a hover text stays only while Hover keeps being called each
            // frame.
            is_active = true;
        }
    }
}
