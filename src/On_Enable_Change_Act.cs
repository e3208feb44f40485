/*
 * Sets Abigail_State's act to change_act_to each time this object is enabled.
 */
using UnityEngine;

public class On_Enable_Change_Act : MonoBehaviour
{
    public Abigail_State abigail_state;
    public int change_act_to;

    // Start is called before the first frame update
    void Start()
    {
        if(abigail_state == null)
        {
            abigail_state = GameObject.FindGameObjectWithTag("Abigail").GetComponent<Abigail_State>();

        }
    }

    /// <summary>
    /// On first activation OnEnable runs before Start, so abigail_state must already be assigned.
    /// </summary>
    private void OnEnable()
    {
        abigail_state.set_act(change_act_to);
    }
}
