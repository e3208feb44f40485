/*
 * Star target for the tutorial, driven by Hover and Activate messages. While highlight_on_hover is
 * true, hovering swaps in the hover material and marks the star selected. Once Tutorial clears
 * that flag, only Activate marks it selected, playing its audio and enabling rotation.
 */
using UnityEngine;

public class Tutorial_Star_Controller : MonoBehaviour
{
    public bool highlight_on_hover = true;
    public bool selected;
    public Material hover_material;
    public Rotate_Object rotate_script;

    private ParticleSystem my_ps;
    private AudioSource audio_source;
    private MeshRenderer renderer;

    // Use this for initialization
    void Start()
    {
        audio_source = this.GetComponent<AudioSource>();
        renderer = this.GetComponent<MeshRenderer>();
    }

    void Hover()
    {
        if (highlight_on_hover)
        {
            renderer.material = hover_material;
            selected = true;
        }
    }

    void Activate()
    {
        if (!highlight_on_hover)
        {
            audio_source.Play();
            rotate_script.enabled = true;
            selected = true;
        }
    }
}
