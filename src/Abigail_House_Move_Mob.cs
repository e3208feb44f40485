using System.Collections;
using UnityEngine;

public class Abigail_House_Move_Mob : MonoBehaviour

{
    public Move_To_Target move_to_target;

    public float speed;
    public float delay_time;
    bool can_move;
    IEnumerator coroutine;

    // Start is called before the first frame update
    void Start()
    {
        // After delay_time seconds can_move turns true.
        coroutine = wait(delay_time);
        StartCoroutine(coroutine);

        move_to_target = gameObject.GetComponent<Move_To_Target>();
    }

    // Update is called once per frame
    void Update()
    {
        // From then on Move_To_Target is re-enabled every frame, undoing any disable elsewhere.
        if (can_move)
            move_to_target.enabled = true;
    }

    IEnumerator wait(float wait_time)
    {
        yield return new WaitForSeconds(wait_time);
        can_move = true;
    }
}
