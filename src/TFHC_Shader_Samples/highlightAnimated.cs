/*
 * Sets the _Highlighted shader float on this renderer's material to 1 while the mouse is over its
 * collider, and back to 0 when it leaves.
 */
using UnityEngine;

namespace TFHC_Shader_Samples
{
    public class highlightAnimated : MonoBehaviour
    {

        private Material mat;
        // Use this for initialization
        void Start()
        {
            // Renderer.material gives this object its own material instance, so only this object
            // changes.
            mat = GetComponent<Renderer>().material;
        }
        void OnMouseEnter()
        {
            switchhighlighted(true);
        }
        void OnMouseExit()
        {
            switchhighlighted(false);
        }
        private void switchhighlighted(bool highlighted)
        {
            mat.SetFloat("_Highlighted", highlighted ? 1 : 0);
        }
    }
}
