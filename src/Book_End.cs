/*
 * Quits the application when Activate is invoked on this object.
 */
using UnityEngine;

public class Book_End : MonoBehaviour
{
    private void Activate()
    {
        Application.Quit();
    }
}
