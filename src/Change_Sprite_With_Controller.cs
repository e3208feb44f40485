/*
 * Declares an empty component with no fields or methods of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Change_Sprite_With_Controller : MonoBehaviour
{
}
