/*
 * Menu entry that opens options_page on Activate. On Hover it stretches the shared right-side
 * object to scale (2.5, 1, 0.7) and swaps in its own material, as the exit entry does with its own
 * values.
 */
using UnityEngine;
using UnityEngine.UI;


public class Menu_Options : MonoBehaviour
{
    public GameObject right_side_object;
    public MeshRenderer right_side_renderer;
    public Material right_side_mat;

    public Text menu_text;

    public Menu_Default menu_script;

    public GameObject options_page;

    Transform location;

    public Vector3 scale = new Vector3(2.5f, 1f, 0.7f);


    // Start is called before the first frame update
    void Start()
    {



    }

    void Activate()
    {
        options_page.SetActive(true);
    }

    void Hover()
    {

        right_side_object.transform.localScale = scale;
        right_side_renderer.material = right_side_mat;

    }
}
