/*
 * Deactivates the Abigail object every frame while this component runs.
 */
using UnityEngine;

public class Disable_Abigail : MonoBehaviour
{
    public GameObject Abigail;

    private void Start()
    {
    }

    private void Update()
    {
        Abigail.SetActive(false);
    }
}
