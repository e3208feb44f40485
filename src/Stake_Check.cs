/*
 * Drives the bridge from the two stakes. The Stakes_Active flag follows whether either stake
 * object is active. Once both stakes report burned, it sets Stakes_Burned, plays the bridge-fall
 * sound, resets Abigail's state to 0 and removes this component.
 */
using UnityEngine;

public class Stake_Check : MonoBehaviour
{
    Abigail_Burn_Stake left_stake_script;
    Abigail_Burn_Stake right_stake_script;

    public Abigail_State abigail_state;
    public Animator bridge_animator;

    public GameObject left_stake;
    public GameObject right_stake;

    int bridge_animator_hash_burned = Animator.StringToHash("Stakes_Burned");
    int bridge_animator_hash_active = Animator.StringToHash("Stakes_Active");

    public SoundManager sound_manager;

    // Start is called before the first frame update
    void Start()
    {
        abigail_state = GameObject.FindWithTag("Abigail").GetComponent<Abigail_State>();

        left_stake_script = left_stake.GetComponent<Abigail_Burn_Stake>();
        right_stake_script = right_stake.GetComponent<Abigail_Burn_Stake>();
    }

    // Update is called once per frame
    void Update()
    {
        if (left_stake_script.burned && right_stake_script.burned)
        {
            bridge_animator.SetBool(bridge_animator_hash_burned, true);
            sound_manager.PlaySound("BRIDGEFALL_SOUNDFX");
            abigail_state.set_state(0);
            // Destroy takes effect after this frame's update, so the activity checks below still
            // run once more.
            Destroy(this);
        }

        if (left_stake.activeSelf || right_stake.activeSelf)
        {
            bridge_animator.SetBool(bridge_animator_hash_active, true);
        } 
        // While both stakes are inactive, Abigail's state is also reset to 0 every frame.
        if (!(left_stake.activeSelf || right_stake.activeSelf))
        {
            bridge_animator.SetBool(bridge_animator_hash_active, false);
            abigail_state.set_state(0);
        }
    }
}
