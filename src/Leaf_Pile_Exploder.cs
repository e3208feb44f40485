/*
 * When a Pull_Tab_Locked on this object first reports its end position, plays a sound and spawns
 * the explosion prefab at spawnLocation's position. It then destroys that marker object.
 */
using UnityEngine;

public class Leaf_Pile_Exploder : MonoBehaviour
{
    public GameObject explosion;
    public GameObject spawnLocation;
    public bool trigger_on_open = true;

    private bool explosion_spawned;

    private Pull_Tab_Locked leaf_tab_script;
    private Generic_Behavior_Script behavior_script;

    private Transform location;

    private SoundManager sound_script;

    // Start is called before the first frame update
    void Start()
    {
        leaf_tab_script = GetComponent<Pull_Tab_Locked>();
        // Needs an object tagged Music_System carrying a SoundManager when this starts.
        sound_script = GameObject.FindWithTag("Music_System").GetComponent<SoundManager>();
        location = spawnLocation.transform;
    }

    // Update is called once per frame
    void Update()
    {
        // explosion_spawned keeps this from running again after spawnLocation, and with it the
        // cached location, has been destroyed.
        if (leaf_tab_script.Tab_End() && !explosion_spawned)
        {
            sound_script.PlaySound("LFPILE_END_SOUNDFX");
            Instantiate(explosion, location.position, Quaternion.identity);
            explosion_spawned = true;
            Destroy(spawnLocation);
        }
    }
}
