/*
 * Tests the enemy scripts: the looping spawner, patrol and detection with leaf-pile hiding, the
 * facing, rotation, despawn and house-chase triggers, and the game-over restart. Each test builds
 * mobs inactive with Mob, wires any extra components, activates them, then runs frames or seconds
 * and checks positions, enabled flags and destruction.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests : Game
{
    /// <summary>
    /// Returns an inactive Enemy-tagged mob with an agent and a disabled Move_To_Target aimed at
    /// target, which may stay null.
    /// </summary>
    static GameObject Mob(string name, Vector3 position = default, GameObject target = null)
    {
        var mob = Obj(name, "Enemy", position: position, active: false);
        mob.AddComponent<BoxCollider>();
        mob.AddComponent<NavMeshAgent>();
        var chase = mob.AddComponent<Move_To_Target>();
        chase.target = target;
        chase.enabled = false;
        return mob;
    }

    [Fact]
    public void A_spawner_makes_its_entries_in_turn_and_loops_back_to_the_first()
    {
        Abigail(new Vector3(0, 0, 100));
        var spawner = Obj("Spawner", active: false).AddComponent<Mob_Spawner>();
        spawner.enabled = false;
        for (int i = 0; i < 3; i++)
        {
            var mob = Mob("Mob_" + i);
            Engine.MakePrefab(mob);
            mob.SetActive(true);
            spawner.spawn_objects.Add(mob);
        }
        // The first spawn comes at 1 s, then one every 2 s, at 3, 5 and 7 s. By 7 s elapsed (0.9 +
        // 0.1 + 1 + 5), four mobs exist, and the fourth wraps back to Mob_0.
        spawner.start_delay = 1;
        spawner.spawn_delay = 2;
        spawner.loop_through_list = true;
        spawner.trigger_chase = true;
        spawner.target = abigail;
        spawner.gameObject.SetActive(true);
        Frames();

        spawner.enabled = true;
        Seconds(0.9f);
        // Spawned mobs become children of the spawner, which is how this test finds and counts
        // them.
        Assert.Empty(spawner.GetComponentsInChildren<Move_To_Target>());
        Seconds(0.1f);
        var first = Assert.Single(spawner.GetComponentsInChildren<Move_To_Target>());
        Assert.Equal("Mob_0(Clone)", first.name);
        Assert.True(first.enabled);
        Assert.Same(abigail, first.target);
        Seconds(1);
        // In one second the clone has gone more than 3 units toward Abigail at z = 100.
        Assert.True(first.transform.position.z > 3);
        Seconds(5);
        var names = System.Array.ConvertAll(spawner.GetComponentsInChildren<Move_To_Target>(), m => m.name);
        Assert.Equal(new[] { "Mob_0(Clone)", "Mob_1(Clone)", "Mob_2(Clone)", "Mob_0(Clone)" }, names);

        // Disabling and re-enabling the spawner yields one more mob within 2.5 s. After
        // ToggleSpawn(false), no more appear in 4 s.
        spawner.enabled = false;
        spawner.enabled = true;
        Seconds(2.5f);
        Assert.Equal(5, spawner.GetComponentsInChildren<Move_To_Target>().Length);
        spawner.ToggleSpawn(false);
        Seconds(4);
        Assert.Equal(5, spawner.GetComponentsInChildren<Move_To_Target>().Length);
    }

    [Fact]
    public void A_patrolling_mob_chases_a_visible_Abigail_but_not_one_hidden_in_leaves()
    {
        // Abigail starts far away at z = 100, so at first the mob only patrols between x = -5 and
        // x = 5.
        Abigail(new Vector3(0, 0, 100));
        var mob = Mob("Mob", new Vector3(0, 0, 0), abigail);
        var patrol = mob.AddComponent<Patrol_Between>();
        patrol.point_a = Obj("Point_A", position: new Vector3(-5, 0, 0)).transform;
        patrol.point_b = Obj("Point_B", position: new Vector3(5, 0, 0)).transform;
        // The detector is centred at z = 20 and reaches about z = 15 to 25. The leaf pile covers
        // about z = 20 to 40. So z = 38 is in the leaves only, z = 22 is in both, and z = 18 is in
        // the detector only.
        var detector = Obj("Detector", parent: mob.transform, position: new Vector3(0, 0, 20)).AddComponent<Abigail_Detector>();
        detector.gameObject.AddComponent<BoxCollider>().size = new Vector3(30, 2, 10);
        detector.GetComponent<BoxCollider>().isTrigger = true;
        detector.mob_move = mob.GetComponent<Move_To_Target>();
        detector.abigail_state = state;
        detector.patrol_script = patrol;
        var pile = Obj("Leaf_Pile", position: new Vector3(0, 0, 30));
        pile.AddComponent<BoxCollider>().size = new Vector3(40, 2, 20);
        pile.GetComponent<BoxCollider>().isTrigger = true;
        pile.AddComponent<Leaf_Pile_Controller>().abigail_script = state;
        mob.SetActive(true);
        Frames();

        Seconds(3);
        Assert.InRange(mob.transform.position.x, 0, 1);
        Seconds(3);
        Assert.InRange(mob.transform.position.x, -2, 0);

        agent.Warp(new Vector3(0, 0, 38));
        Frames();
        Assert.True(state.is_hidden);
        // Hidden in the leaves inside the detector, Abigail is ignored and patrol stays on.
        agent.Warp(new Vector3(0, 0, 22));
        Frames();
        Assert.True(patrol.enabled);
        agent.Warp(new Vector3(0, 0, 100));
        Frames();
        Assert.False(state.is_hidden);

        // Out of the leaves inside the detector, patrol stops and the chase starts. The gap must
        // close by more than 3 units in a second.
        agent.Warp(new Vector3(0, 0, 18));
        Frames();
        Assert.False(patrol.enabled);
        Assert.True(mob.GetComponent<Move_To_Target>().enabled);
        float before = Vector3.Distance(mob.transform.position, abigail.transform.position);
        Seconds(1);
        Assert.True(Vector3.Distance(mob.transform.position, abigail.transform.position) < before - 3);
    }

    [Fact]
    public void Triggers_turn_and_remove_enemies_and_house_mobs_keep_on_chasing()
    {
        Abigail(new Vector3(0, 0, 100));
        var facing = Mob("Facing_Mob", new Vector3(50, 0, 0));
        facing.AddComponent<Mob_Change_Facing>();
        // The turner at x = -20 sets a yaw of 90. The despawn trigger at x = -40 removes enemies.
        var turner = Obj("Turner", position: new Vector3(-20, 0, 0)).AddComponent<Change_Mob_Rotation>();
        turner.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        turner.rotation_y = 90;
        var despawn = Obj("Despawn", position: new Vector3(-40, 0, 0)).AddComponent<Despawn_Mobs>();
        despawn.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        var house = Mob("House_Mob", new Vector3(0, 0, -50), abigail);
        var house_move = house.AddComponent<Abigail_House_Move_Mob>();
        house_move.delay_time = 1;
        var still = Mob("Still_Mob", new Vector3(30, 0, -50), abigail);
        still.GetComponent<Move_To_Target>().enabled = true;
        Obj("Mob_Stopper").AddComponent<Disable_Move_To_Target>().mobs.Add(still);
        foreach (var mob in new[] { facing, house, still }) mob.SetActive(true);
        Frames();
        // Disable_Move_To_Target has turned off the chase of each listed mob within the first
        // frame.
        Assert.False(still.GetComponent<Move_To_Target>().enabled);

        var agent_of = facing.GetComponent<NavMeshAgent>();
        // The test expects yaw 0 while heading to -z and yaw 180 after heading to +z.
        agent_of.SetDestination(new Vector3(50, 0, -10));
        Frames(2);
        Assert.Equal(0, facing.transform.eulerAngles.y, 3);
        agent_of.SetDestination(new Vector3(50, 0, 10));
        Seconds(4);
        Assert.Equal(180, facing.transform.eulerAngles.y, 3);

        Seconds(1);
        // The house mob's chase is on after its 1 s delay, and it turns back on one frame after
        // being switched off.
        Assert.True(house.GetComponent<Move_To_Target>().enabled);
        house.GetComponent<Move_To_Target>().enabled = false;
        Frames();
        Assert.True(house.GetComponent<Move_To_Target>().enabled);

        // Facing control is switched off so that only the turner sets the yaw checked next.
        facing.GetComponent<Mob_Change_Facing>().enabled = false;
        agent_of.Warp(new Vector3(-20, 0, 0));
        Frames();
        Assert.Equal(90, facing.transform.eulerAngles.y, 3);
        // An untagged box at the despawn point survives, while the Enemy-tagged mob is destroyed.
        var bystander = Obj("Bystander", position: new Vector3(-40, 0, 0));
        bystander.AddComponent<BoxCollider>();
        agent_of.Warp(new Vector3(-40, 0, 0));
        Frames(2);
        Assert.True(facing == null);
        Assert.True(bystander != null);
    }

    [Fact]
    public void A_mob_near_Abigail_ends_the_game_and_Activate_restarts_at_panel_9()
    {
        Abigail();
        Book(11);
        Music("WALKING_SOUNDFX");
        panels.first_PS.tag = "first_PS";
        panels.second_PS.tag = "second_PS";
        var game_over = Obj("Game_Over", "Game_Over_Panel", active: false);
        var restart = Obj("Game_Over_Child", parent: game_over.transform, active: false).AddComponent<Game_Over_Restart>();
        game_over.AddComponent<Hold_Object_Reference>().given_object = restart.gameObject;
        game_over.SetActive(true);
        restart.Abigail = abigail;
        restart.game_system = book;
        restart.game_over_child = restart.gameObject;
        restart.next_panel_star_on = Obj("Star_On", active: false);
        Frames();
        sound.PlaySound("WALKING_SOUNDFX");
        // Both particle systems are stopped so that their later playing state shows the game over
        // started them.
        panels.first_PS.Stop();
        panels.second_PS.Stop();
        var mob = Mob("Mob", new Vector3(20, 0, 0), abigail);
        mob.transform.SetParent(panels.panels[0].transform);
        mob.AddComponent<Mob_Touch_Abigail>();
        mob.GetComponent<Move_To_Target>().enabled = true;
        mob.SetActive(true);
        Frames();
        // One frame after the chase starts, the walking sound has stopped but the particles have
        // not started.
        Assert.False(Playing("WALKING_SOUNDFX"));
        Assert.False(panels.first_PS.isPlaying);

        // 7.5 s later the particles play, panel 0 is hidden, the restart child is shown and the
        // mob is gone.
        Seconds(7.5f);
        Assert.True(panels.first_PS.isPlaying && panels.second_PS.isPlaying);
        Assert.False(panels.panels[0].activeSelf);
        Assert.True(restart.gameObject.activeSelf);
        Assert.True(mob == null);

        abigail.SetActive(false);
        // Activate is expected to show Abigail again, open panel 9 between 8 and 10, show the star
        // and place her at Left(9), (890, 0, 0).
        restart.Activate();
        Assert.True(abigail.activeSelf);
        Assert.Equal((8, 9, 10), (panels.previous_panel, panels.current_panel, panels.next_panel));
        Assert.True(panels.panels[9].activeSelf);
        Assert.True(restart.next_panel_star_on.activeSelf);
        Assert.False(restart.gameObject.activeSelf);
        Assert.Equal(Left(9), abigail.transform.position);
    }
}
