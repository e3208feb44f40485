/*
 * Watches this object's particle system and, on the first frame after it has played and then
 * stopped, deactivates enable_object and activates insurance_policy if it is set and inactive.
 */
using UnityEngine;

public class Disable_This_After_Play : MonoBehaviour {

    public GameObject enable_object;
    public GameObject insurance_policy;

    ParticleSystem ps;
    bool ps_played;
    bool triggered;


	// Use this for initialization
	void Start () {
        ps = gameObject.GetComponent<ParticleSystem>();
        ps_played = false;
        triggered = false;

    }
	
	// Update is called once per frame
	void Update () {
        if (ps.isPlaying)
        {
            ps_played = true;
        }

        // triggered makes this fire only once, and ps_played keeps it from firing before the
        // system has ever played.
        if (ps.isPlaying == false && ps_played == true && triggered == false)
        {
            enable_object.SetActive(false);
            triggered = true;

            if (insurance_policy != null && insurance_policy.activeSelf == false)
            {
                insurance_policy.SetActive(true);
            }
        }
	}

}
