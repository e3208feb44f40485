/*
 * Shows this object's TextMesh text on the wall_text UI element while an object tagged "Abigail"
 * is inside its trigger, and empties the wall text when that object leaves.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Activate_Book_Text : MonoBehaviour
{
    TextMesh book_text;
    public Text wall_text;

    // Start is called before the first frame update
    void Start()
    {
        book_text = gameObject.GetComponent<TextMesh>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Abigail")
        {

            wall_text.text = book_text.text;

        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Abigail")
        {
            wall_text.text = String.Empty;

        }
    }
}
