using UnityEngine;

/// <summary>
/// One on each book panel: its number (its index in Panel_Manager.panels) and its spawn points.
/// </summary>
public class Panel : MonoBehaviour
{
    public int panel_number;
    public Transform left_spawn;
    public Transform right_spawn;
    public Transform special_spawn;

    public int getNum()
    {
        return panel_number;
    }

    public Transform getSpawn(int spawn_num)
    {
        // 0 left, 1 right, 2 special, as Spawn_Manager numbers them.
        Transform[] spawns = { left_spawn, right_spawn, special_spawn };
        return spawns[spawn_num];
    }
}
