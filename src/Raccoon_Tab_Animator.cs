using UnityEngine;

/// <summary>
/// Scales and rolls every raccoon in step with this tab's world height.
/// </summary>
public class Raccoon_Tab_Animator : MonoBehaviour
{

    //set the start and end rotation, scale and move of the raccoon to animate
    public float rotation_z_start;
    public float rotation_z_end;

    public float scale_start;
    public float scale_end;

    //set the tab start and end to determine the animation
    //public was given somewhat arbitrary values to work with the dimensions of the raccoon prefab
    public float tab_start;
    public float tab_end;

    private float tab_distance;

    private float rotation_z_distance;

    private float scale_distance;

    public GameObject[] raccoon_array;

    // Use this for initialization
    void Start ()
    {
        // tab_end equal to tab_start makes this zero, and the ratio in LateUpdate becomes infinite
        // or NaN.
        tab_distance = tab_end - tab_start;
        rotation_z_distance = rotation_z_end - rotation_z_start;
        scale_distance = scale_end - scale_start;

        }

    // Update is called once per frame
    void LateUpdate ()
    {
        // Not clamped: heights past the ends extrapolate. With tab_start 0 and tab_end 2, a y of 1
        // gives ratio 0.5, halfway in scale and roll.
        float distance_ratio = (transform.position.y - tab_start) / tab_distance;

        for (int i = 0; i < raccoon_array.Length; i++)
        {
            GameObject raccoon = raccoon_array[i];

            float local_scale = scale_start + (scale_distance * distance_ratio);
            float local_rotation = rotation_z_start + (rotation_z_distance * distance_ratio);

            raccoon.transform.localScale = new Vector3(local_scale , local_scale , local_scale);

            Vector3 temp = raccoon.transform.rotation.eulerAngles;

            // Only Z is replaced; X and Y keep their current world values.
            temp = new Vector3(temp.x, temp.y, local_rotation);

            raccoon.transform.rotation = Quaternion.Euler(temp);
        }
    }
}
