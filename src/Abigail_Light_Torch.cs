/*
 * While Abigail stays in this trigger in state 1 and the tree tab has fired, her state moves to 2
 * and both torches toggle once, since state 2 fails the check on later frames.
 */
using UnityEngine;

public class Abigail_Light_Torch : MonoBehaviour
{
    public Abigail_State abigail_state;
    public Tab_Rotate_Trees rotate_trees_script;
    public Abigail_Torch walk_torch;
    public Abigail_Torch stand_torch;


    private void OnTriggerStay(Collider other)
    {
        if (abigail_state.get_state() == 1 && rotate_trees_script.get_triggered() && other.CompareTag("Abigail"))
        {
            abigail_state.set_state(2);
            walk_torch.changeState();
            stand_torch.changeState();
        }
    }
}
