/*
 * Enables the sky meteor when a collider tagged Abigail enters this trigger; nothing here disables
 * it again.
 */
using UnityEngine;

public class Activate_SkyMeteor : MonoBehaviour
{
    public GameObject sky_meteor;

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Abigail")
        {
            ActivateSkyMeteor();
        }
    }

    private void ActivateSkyMeteor()
    {
        sky_meteor.SetActive(true);
    }
}
