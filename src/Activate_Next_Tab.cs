/*
 * The first time the Pull_Tab_Locked on this object reaches its end, enables the moon sprites and
 * the next tab's collider and shows floating text 0.
 */
using UnityEngine;

public class Activate_Next_Tab : MonoBehaviour
{
    public SpriteRenderer front_moon_object;
    public SpriteRenderer back_moon_object;
    public Floating_Text_Controller floating_text;
    public BoxCollider tab_collider;

    Pull_Tab_Locked door_tab_script;

    /// <summary>
    /// Latches the reveal so it runs once even while the tab stays at its end.
    /// </summary>
    bool next_tab_activated;

    // Start is called before the first frame update
    void Start()
    {
        door_tab_script = GetComponent<Pull_Tab_Locked>();
    }

    // Update is called once per frame
    void Update()
    {
        if (door_tab_script.Tab_End() && !next_tab_activated)
        {
            front_moon_object.enabled = true;
            back_moon_object.enabled = true;
            tab_collider.enabled = true;
            floating_text.Show_Text_Number(0);
            next_tab_activated = true;
        }
    }
}
