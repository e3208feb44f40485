/*
 * Tints each renderer on this object and its children yellow while the hand anchor's
 * Touch_Feedback reports on_object, and blue otherwise. Start must cache that component before
 * Update reads it.
 */
using UnityEngine;

public class Change_Color : MonoBehaviour
{
    [Tooltip("set to the HandAnchor of this avatar hand")]
    public GameObject touch;
    private Touch_Feedback touch_feedback;
    private Color origin_color;

    // Start is called before the first frame update
    void Start()
    {
        if (touch)
        {
            touch_feedback = touch.GetComponent<Touch_Feedback>();

        }else if (!touch)
        {
            Debug.Log("No Anchor find, set in Inspector");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Fetched again each frame, so renderers added later are tinted too.
        Renderer[] renderers = GetComponentsInChildren<Renderer>();
        foreach (Renderer rend in renderers)
        {
            if (touch_feedback.on_object)
            {
                // Both Lerp ends are yellow, so the colour stays yellow whatever Time.time is.
                rend.material.SetColor("_BaseColor", Color.Lerp(Color.yellow, Color.yellow, Time.time));

            }else if (!touch_feedback.on_object)
            {
                rend.material.SetColor("_BaseColor", Color.Lerp(Color.blue, Color.blue, Time.time));
            }
        }
    }
}
