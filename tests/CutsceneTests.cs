/*
 * Exercises the chest, campfire and bridge cutscene scripts by building small scenes from the
 * shared Game helpers, advancing frames and seconds, and asserting on panel numbers, Abigail's
 * position and scale, lights, sounds and enemies. Chest builds the common chest scene and returns
 * the cutscene component as dynamic, so one setup serves several cutscene types. Tests set any
 * extra fields only after Chest returns and then activate the chest. Enter and Ended are shared
 * steps around each chest run. The exit and room_light fields are set by Chest and read later, so
 * Chest must run first.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class CutsceneTests : Game
{
    GameObject exit;
    Light room_light;

    /// <summary>
    /// Returns an inactive Enemy-tagged mob with a collider, a fast agent (speed 20) and a disabled
    /// Move_To_Target. Whoever activates it decides whether it chases.
    /// </summary>
    static GameObject Enemy(string name, Vector3 position)
    {
        var mob = Obj(name, "Enemy", position: position, active: false);
        mob.AddComponent<BoxCollider>();
        mob.AddComponent<NavMeshAgent>().speed = 20;
        mob.AddComponent<Move_To_Target>().enabled = false;
        return mob;
    }

    /// <summary>
    /// Returns a Mob_Spawner that loops over one Chest_Mob prefab every 0.5 s and sends each spawn
    /// chasing target. The component is left disabled, so the cutscene under test is the one
    /// expected to turn it on.
    /// </summary>
    static Mob_Spawner Spawner(GameObject target, Vector3 position)
    {
        var spawner = Obj("Spawner", position: position, active: false).AddComponent<Mob_Spawner>();
        spawner.enabled = false;
        var mob = Enemy("Chest_Mob", Vector3.zero);
        Engine.MakePrefab(mob);
        mob.SetActive(true);
        spawner.spawn_objects.Add(mob);
        spawner.spawn_delay = 0.5f;
        spawner.loop_through_list = true;
        spawner.trigger_chase = true;
        spawner.target = target;
        spawner.gameObject.SetActive(true);
        return spawner;
    }

    // A chest cutscene at the origin, with the room lights, the chest spawn and the exit.
    dynamic Chest<T>() where T : MonoBehaviour
    {
        // Abigail starts at z = -30, outside the chest's 4-unit trigger box, so nothing fires
        // until Enter warps her to the origin.
        Abigail(new Vector3(0, 0, -30));
        Book();
        Music("MOBDOOR_SOUNDFX", "DOORBREAK_SOUNDFX");
        room_light = Obj("Room_Light").AddComponent<Light>();
        var lights = Obj("Room_Lights", "Room_Lights").AddComponent<Cutscene_Light_Toggle>();
        lights.lights = new[] { room_light.gameObject };
        // Enter expects Abigail to stand exactly here one frame after she reaches the chest.
        Obj("Chest_Spawn_Left", position: new Vector3(0, 0, -100));
        exit = Obj("Exit", position: new Vector3(50, 0, 0));
        // The chest stays inactive so callers can add fields before the cutscene component starts.
        var chest = Obj("Chest", position: Vector3.zero, active: false);
        chest.AddComponent<BoxCollider>().size = new Vector3(4, 4, 4);
        chest.GetComponent<BoxCollider>().isTrigger = true;
        // The component is bound dynamically, so the field names below are resolved at run time. A
        // cutscene type lacking them fails when the test runs, not when it compiles.
        dynamic cutscene = chest.AddComponent<T>();
        cutscene.spawn_transform = exit.transform;
        // The spawner sits 40 units from the chest and sends its mobs to the chest. Ended later
        // checks that none are left within 2 units of the origin.
        cutscene.my_spawner = Spawner(chest, new Vector3(0, 0, 40));
        return cutscene;
    }

    void Enter()
    {
        // Shrinking Abigail lets Ended prove that the cutscene restored the (3, 4, 3) scale that
        // Abigail() gives her.
        abigail.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        // Warping to the origin puts her inside the chest trigger. One frame later she must be at
        // Chest_Spawn_Left.
        agent.Warp(Vector3.zero);
        Frames();
        Assert.Equal(new Vector3(0, 0, -100), abigail.transform.position);
    }

    void Ended(int turns_after)
    {
        // Checks the finished cutscene: panel 1, Abigail at the exit, normal scale, and no enemy
        // at the chest. It then moves her to z = -60, away from the chest, and waits turns_after
        // seconds to show that nothing moves her back or turns the page again.
        Assert.Equal(1, panels.current_panel);
        Assert.Equal(exit.transform.position, abigail.transform.position);
        Assert.Equal(new Vector3(3, 4, 3), abigail.transform.localScale);
        Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Enemy"), e => e.transform.position.magnitude < 2);
        agent.Warp(new Vector3(0, 0, -60));
        Seconds(turns_after);
        Assert.Equal(1, panels.current_panel);
        Assert.Equal(new Vector3(0, 0, -60), abigail.transform.position);
    }

    [Fact]
    public void Chest_0_4_dims_the_room_spawns_and_returns_Abigail_after_four_enemies()
    {
        // The cast exposes the fields that the shared Chest setup does not fill: the floating text
        // and a second spawner at x = 40.
        var cutscene = (Cutscene_0_4)Chest<Cutscene_0_4>();
        cutscene.my_floating_text = FloatingText(1, new Vector3(0, 100, 0));
        cutscene.my_spawner_1 = Spawner(cutscene.gameObject, new Vector3(40, 0, 0));
        cutscene.gameObject.SetActive(true);
        Frames();

        Enter();
        Assert.Equal("Line_0(Clone)", Showing(cutscene.my_floating_text));
        Assert.True(cutscene.my_spawner.enabled && cutscene.my_spawner_1.enabled);
        // 2.2 s after entering, the panel has not turned yet. By 0.8 s later the cutscene has
        // ended.
        Seconds(2.2f);
        Assert.Equal(0, panels.current_panel);
        Seconds(0.8f);
        Ended(3);
        // This chest leaves the room dark, unlike the chests in the next test.
        Assert.Equal(0, room_light.intensity);
    }

    [Theory]
    [InlineData(typeof(Cutscene_0_5))]
    [InlineData(typeof(Cutscene_0_6))]
    [InlineData(typeof(Cutscene_1_0))]
    [InlineData(typeof(Cutscene_1_10))]
    public void The_other_chests_end_after_their_enemies_and_light_the_room_again(System.Type type)
    {
        // Chest<T> needs a compile-time type, so the run-time Type is mapped through a chain of
        // comparisons. Any type not matched falls through to Cutscene_1_10.
        dynamic cutscene = type == typeof(Cutscene_0_5) ? Chest<Cutscene_0_5>() : type == typeof(Cutscene_0_6) ? Chest<Cutscene_0_6>()
            : type == typeof(Cutscene_1_0) ? Chest<Cutscene_1_0>() : Chest<Cutscene_1_10>();
        GameObject chest = cutscene.gameObject;
        // Added disabled, so the later check shows which cutscene turns it on. Only Cutscene_1_0
        // is expected to.
        var abby = chest.AddComponent<Abby_Turns_Panel>();
        abby.enabled = false;
        if (type == typeof(Cutscene_0_6)) cutscene.music_manager = sound;
        chest.SetActive(true);
        Frames();
        // Starting the door sound and setting the light to 0.5 give baselines. Cutscene_0_6 must
        // stop the sound, and the later light checks tell 0.5 apart from 0 and 1.
        sound.PlaySound("MOBDOOR_SOUNDFX");
        room_light.intensity = 0.5f;

        Enter();
        if (type == typeof(Cutscene_0_6))
        {
            Assert.False(Playing("MOBDOOR_SOUNDFX"));
            // Cutscene_0_6 starts the door-break sound between 0.7 s and 0.8 s after entering.
            Seconds(0.7f);
            Assert.False(Playing("DOORBREAK_SOUNDFX"));
            Seconds(0.1f);
            Assert.True(Playing("DOORBREAK_SOUNDFX"));
        }
        // Total wait after entering is 3.2 s for Cutscene_1_0 and 2.2 s for the others. The 0.8 s
        // already spent in the Cutscene_0_6 branch is subtracted, so that type waits only 1.4 s
        // more here.
        Seconds((type == typeof(Cutscene_1_0) ? 3.2f : 2.2f) - (type == typeof(Cutscene_0_6) ? 0.8f : 0));
        Ended(1);
        Assert.Equal(type == typeof(Cutscene_1_0), abby.enabled);
        if (type == typeof(Cutscene_1_0)) return;
        // Ended has already run 1 s. After 8.5 s more, Cutscene_1_10 has the light at 0 while the
        // others still hold 0.5, compared to three decimal places.
        Seconds(8.5f);
        Assert.Equal(type == typeof(Cutscene_1_10) ? 0 : 0.5f, room_light.intensity, 3);
        Seconds(6.5f);
        Assert.Equal(1, room_light.intensity);
    }

    [Fact]
    public void Campfire_enemies_start_the_cutscene_move_to_the_campfire_and_turn_back()
    {
        // Four triggers lie along +z: start at 20, campfire at 40, return at 60 and turn-back
        // target at 80. Mobs are dropped onto them in order, and the panel, the cutscene flag and
        // Abigail's scale are checked after each.
        Abigail(new Vector3(0, 0, -30));
        Book();
        var start = Obj("Cutscene_Start", position: new Vector3(0, 0, 20), active: false).AddComponent<Cutscene_Start>();
        start.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        start.gameObject.AddComponent<Mob_Spawner>().enabled = false;
        // num_mobs sets how many mobs must reach the start trigger before the cutscene begins.
        start.num_mobs = 2;
        start.abigail = abigail;
        start.abigail_state = state;
        start.panel_system = panels;
        var campfire = Obj("Campfire", position: new Vector3(0, 0, 40), active: false).AddComponent<Cutscene_Campfire_Target>();
        campfire.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        campfire.gameObject.AddComponent<Mob_Spawner>().enabled = false;
        campfire.panel_system = panels;
        var back = Obj("Campfire_Return", position: new Vector3(0, 0, 60)).AddComponent<Cutscene_Campfire_Return>();
        back.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        back.panel_system = panels;
        back.target = campfire;
        var turn_back = Obj("Return_Target", position: new Vector3(0, 0, 80)).AddComponent<Cutscene_Return_Target_Controller>();
        turn_back.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        turn_back.panel_system = panels;
        start.gameObject.SetActive(true);
        campfire.gameObject.SetActive(true);
        Frames();

        // Activates a mob on a trigger, runs two frames and checks whether it was destroyed.
        // Unity's overloaded == makes a destroyed object compare equal to null.
        void Arrive(Vector3 at, bool removed = true)
        {
            var mob = Enemy("Mob", at);
            mob.SetActive(true);
            Frames(2);
            Assert.Equal(removed, mob == null);
        }

        // The first mob is removed, but the panel stays 0.
        Arrive(new Vector3(0, 0, 20));
        Assert.Equal(0, panels.current_panel);
        // Another mob is dropped without checking its fate before the next Arrive. After these the
        // cutscene has begun.
        Enemy("Mob", new Vector3(0, 0, 20)).SetActive(true);
        Arrive(new Vector3(0, 0, 20));
        Assert.Equal(1, panels.current_panel);
        Assert.True(state.in_cutscene);
        Assert.Equal(new Vector3(0.01f, 0.01f, 0.01f), abigail.transform.localScale);
        Assert.True(start.GetComponent<Mob_Spawner>().enabled);

        // A mob reaching the return point before the campfire is not removed and changes nothing,
        // so the order of arrivals matters.
        Arrive(new Vector3(0, 0, 60), false);
        Assert.Equal(1, panels.current_panel);
        Arrive(new Vector3(0, 0, 40));
        Assert.Equal(2, panels.current_panel);
        Assert.True(campfire.GetComponent<Mob_Spawner>().enabled);
        // Reaching the return after the campfire goes back to panel 1, clears the cutscene flag
        // and restores Abigail's scale.
        Arrive(new Vector3(0, 0, 60));
        Assert.Equal(1, panels.current_panel);
        Assert.False(state.in_cutscene);
        Assert.Equal(new Vector3(3, 4, 3), abigail.transform.localScale);
        Arrive(new Vector3(0, 0, 80));
        Assert.Equal(0, panels.current_panel);
    }

    [Fact]
    public void An_enemy_at_the_bridge_waits_for_the_ropes_and_one_at_the_leaves_shows_the_tab()
    {
        Music("BRIDGEPULL_SOUNDFX", "BRIDGE_SOUNDFX");
        // One mob chases the bridge target. It is expected to pause while the stakes and ropes
        // appear, then chase the return target. In a second phase it reaches the leaf return,
        // which removes it and shows the tab and stars.
        var bridge = Obj("Bridge_Target", position: new Vector3(0, 0, 20)).AddComponent<Cutscene_Target_Controller>();
        bridge.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        bridge.return_target = Obj("Bridge_Return", position: new Vector3(0, 0, -20));
        bridge.left_stake = Obj("Left_Stake", active: false);
        bridge.right_stake = Obj("Right_Stake", active: false);
        bridge.left_rope = Obj("Left_Rope", active: false);
        bridge.right_rope = Obj("Right_Rope", active: false);
        var leaves = Obj("Leaf_Return", position: new Vector3(40, 0, 0)).AddComponent<Cutscene_Leaf_Return>();
        leaves.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        leaves.tab = Obj("Leaf_Tab", active: false);
        leaves.stars_array = new[] { Obj("Star_1", active: false), Obj("Star_2", active: false) };
        var mob = Enemy("Mob", new Vector3(0, 0, 10));
        var chase = mob.GetComponent<Move_To_Target>();
        chase.target = bridge.gameObject;
        chase.enabled = true;
        mob.SetActive(true);
        Frames();

        // At speed 20, the mob starting at z = 10 reaches the trigger at z = 20 well within 0.6 s.
        Seconds(0.6f);
        Assert.True(bridge.left_stake.activeSelf && bridge.right_stake.activeSelf);
        Assert.False(chase.enabled);
        Assert.Same(bridge.return_target, chase.target);
        Assert.True(Playing("BRIDGEPULL_SOUNDFX"));
        var paused_at = mob.transform.position;
        // 3.8 s later the mob has not moved and the ropes are still hidden. They appear 0.2 s
        // after that.
        Seconds(3.8f);
        Assert.Equal(paused_at, mob.transform.position);
        Assert.False(bridge.left_rope.activeSelf);
        Seconds(0.2f);
        Assert.True(Playing("BRIDGE_SOUNDFX"));
        Assert.True(bridge.left_rope.activeSelf && bridge.right_rope.activeSelf);
        Seconds(0.5f);
        Assert.True(chase.enabled);
        Assert.True(mob.transform.position.z < paused_at.z);
        // A yaw of 180 degrees faces -z, toward the return target at z = -20.
        Assert.Equal(180, mob.transform.eulerAngles.y, 3);

        // Warp puts the mob straight into the leaf trigger without walking there.
        mob.GetComponent<NavMeshAgent>().Warp(leaves.transform.position);
        Frames(2);
        Assert.True(mob == null);
        Assert.True(leaves.tab.activeSelf);
        Assert.True(leaves.stars_array[0].activeSelf && leaves.stars_array[1].activeSelf);
    }
}
