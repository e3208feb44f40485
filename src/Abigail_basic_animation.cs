using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Shows one child model per animation state, chosen from the agent's velocity and the act/state in
/// Abigail_State. It also keeps the walking sound in step with the model.
/// </summary>
public class Abigail_basic_animation : MonoBehaviour
{
    private SoundManager sound_script;

    private Abigail_State abigail_state;

    public Left_Hand_Select left_hand;
    public Right_Hand_Select right_hand;

    public int animation_state;

    /// <summary>
    /// Indexed by animation state: child i is the model for state i, so hierarchy order matters and
    /// states up to 8 need at least nine children.
    /// </summary>
    public List<GameObject> children;

    public NavMeshAgent sister;

    // Start is called before the first frame update
    private void Start()
    {
        sound_script = GameObject.FindWithTag("Music_System").GetComponent<SoundManager>();

        abigail_state = GetComponent<Abigail_State>();

        //places children into list for deactivation
        foreach (Transform child in transform)
        {
            // Appends after any entries set in the inspector, which would shift every index.
            children.Add(child.gameObject);
        }
    }

    // Update is called once per frame
    private void Update()
    {
        //change character model rotation
        if (sister.velocity.z <= 0)
        {
            // Faces 180 degrees when moving toward -z or standing still, and 0 when moving toward
            // +z. x and z angles are kept.
            gameObject.transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, 180, transform.rotation.eulerAngles.z);
        }
        else
        {
            gameObject.transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, 0, transform.rotation.eulerAngles.z);
        }
        //when she's not still
        if (sister.velocity.magnitude > 0)
        {
            //animation priority;from highest to lowest
            if (animation_state == 0 || animation_state == 5)
            {
                // Reached only from idle models 0 or 5, so a jump (3) or altar (8) model is not
                // replaced while moving.
                if (abigail_state.get_act() == 0)
                {
                    Switch_Animation_State(4);
                }
                if (abigail_state.get_act() == 1)
                {
                    // In act 1, states 1 and 2 use walking model 6 here and idle model 5 when
                    // still.
                    if (abigail_state.get_state() == 1 || abigail_state.get_state() == 2)
                    {
                        Switch_Animation_State(6);
                    }
                    else if (!left_hand.sister_can_move || !right_hand.sister_can_move)
                    {
                        // Model 7 is used while either hand forbids the sister from moving.
                        Switch_Animation_State(7);
                    }
                    else
                    {
                        Switch_Animation_State(4);
                    }
                }
                if (abigail_state.get_act() >= 2)

                {
                    if (!left_hand.sister_can_move || !right_hand.sister_can_move)
                    {
                        Switch_Animation_State(7);
                    }
                    else
                    {
                        Switch_Animation_State(4);
                    }
                }
            }

            //if sound wasn't started in animation switch
            //play it now
            if (!sound_script.GetSound("WALKING_SOUNDFX").isPlaying())
            {
                sound_script.PlaySound("WALKING_SOUNDFX");
            }
        }
        //when she's still
        else if (sister.velocity.magnitude == 0)
        {
            if (abigail_state.get_act() == 0)
            {
                Switch_Animation_State(0);
            }
            if (abigail_state.get_act() == 1)
            {
                if (abigail_state.get_state() == 1 || abigail_state.get_state() == 2)
                {
                    Switch_Animation_State(5);
                }
                else
                {
                    Switch_Animation_State(0);
                }
            }
            if (abigail_state.get_act() >= 2)
            {
                // From act 2 on, state 8 shows model 8. endAltarAnimation sets the state back to 0
                // after one second.
                if (abigail_state.get_state() == 8)
                {
                    Switch_Animation_State(8);
                    StartCoroutine("endAltarAnimation");
                }
                else
                {
                    Switch_Animation_State(0);
                }
            }

            //stop sound if animation switch did not stop it
            sound_script.StopSound("WALKING_SOUNDFX", false);
        }
    }

    //change character body so they can do a new motion
    private void Switch_Animation_State(int state)
    {
        //switch function, to make sure it only does this on change
        if (state != animation_state)
        {
            //deactivate old child
            children[animation_state].SetActive(false);
            //activate new child
            children[state].SetActive(true);
            //store as current state
            animation_state = state;
        }

        //place sound player in this if statment:
        if (state == 0 || state == 5)
        {
            //go here if you want something to play on idle model
            //while Abbi is still
            sound_script.StopSound("WALKING_SOUNDFX", false);
        }
        else if (state == 4 || state == 6 || state == 7)
        {
            // Runs on every call with a walking state, whether or not the model changed.
            sound_script.PlaySound("WALKING_SOUNDFX");
        }
    }

    //check if Abigail is in jump position
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Jump")
        {
            // A Jump trigger overrides the current model. Leaving it always returns to idle model
            // 0.
            Switch_Animation_State(3);
        }
    }

    //exits jump mode back to nothing state
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Jump")
        {
            Switch_Animation_State(0);
        }
    }

    private IEnumerator endAltarAnimation()
    {
        yield return new WaitForSeconds(1f);
        // Clearing state 8 stops the still branch from picking model 8 again.
        abigail_state.set_state(0);
        Switch_Animation_State(0);
    }
}
