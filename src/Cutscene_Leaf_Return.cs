/*
 * Each Enemy entering this trigger is destroyed, and the tab and every object in stars_array are
 * activated. Later entries repeat this.
 */
using UnityEngine;

public class Cutscene_Leaf_Return : MonoBehaviour
{
    public GameObject tab;
    public GameObject[] stars_array;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            Destroy(other.gameObject);
            tab.SetActive(true);
            for (int i = 0; i < stars_array.Length; i++)
            {
                stars_array[i].SetActive(true);
            }
        }
    }

}
