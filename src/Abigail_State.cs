using UnityEngine;

public class Abigail_State : MonoBehaviour
{
    // tells mob wether to detect abigail or not
    public bool is_hidden;

    // is disabled by Cutscene_manager while abigail is in intro scene
    public bool in_cutscene;

    // current state within the act
    [Range(0, 5)]
    [SerializeField]
    protected int current_state = 0;

    // current act
    [Range(0, 2)]
    [SerializeField]
    protected int current_act = 0;

    public void set_state(int given_state)
    {
        current_state = given_state;
    }

    public void set_act(int given_act)
    {
        current_act = given_act;
    }

    public int get_state()
    {
        return current_state;
    }

    public int get_act()
    {
        return current_act;
    }
}
