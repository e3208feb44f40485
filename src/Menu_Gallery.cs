/*
 * Hover shows the gallery text and clears Menu_Default.is_active, so Menu_Default's Update skips
 * one rewrite; the main menu text returns once Hover stops being called.
 */
using UnityEngine;
using UnityEngine.UI;


public class Menu_Gallery : MonoBehaviour
{
      public Text menu_text;

    public Menu_Default menu_script;

    Transform location;


    // Start is called before the first frame update
    void Start()
    {



    }

    void Activate()
    {

    }

    void Hover()
    {
        menu_script.is_active = false;
        menu_text.text =
        "Gallery" + "\n" +
        " N/A" + "\n" +
        " " + "\n";

    }
}
