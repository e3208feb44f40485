/*
 * Tests object-level gameplay scripts: vanishing and respawning under the mouse, rabbit-hole
 * travel, hand touches on the meteor and match, walk targets, hand locks with their effects, nav
 * mesh source collection, training counters and test sound keys. Most tests build their objects
 * inactive, assign fields and then activate them, so Unity's startup callbacks see the final
 * wiring. Time moves forward through Frames and Seconds, and each assertion checks the state
 * reached at that point. The Trigger helper gives the rabbit holes and the match end their trigger
 * colliders.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class ObjectTests : Game
{
    /// <summary>
    /// Builds a tagged object at the given position with a trigger BoxCollider, so that other
    /// colliders entering it raise trigger events.
    /// </summary>
    static GameObject Trigger(string name, Vector3 position, string tag = "Untagged")
    {
        var go = Obj(name, tag, position: position);
        go.AddComponent<BoxCollider>().isTrigger = true;
        return go;
    }

    [Fact]
    public void The_mouse_resting_on_an_object_past_its_delay_makes_it_vanish_in_a_cloud()
    {
        // The manager is created inactive so the 2 s respawn delay and the cloud prefab are set
        // before it starts.
        var manager = Obj("Object_Manager", "OM", active: false).AddComponent<Object_Manager>();
        manager.obj_respawn_delay = 2;
        manager.cloud_effect_prefab = Obj("Cloud");
        Engine.MakePrefab(manager.cloud_effect_prefab);
        manager.gameObject.SetActive(true);
        // Every thing is placed at (1, 2, 3) with a 0.5 s destroy delay; respawn decides whether
        // it later comes back or is destroyed.
        Object_Property Thing(string name, bool respawn)
        {
            var go = Obj(name, position: new Vector3(1, 2, 3), active: false);
            var property = go.AddComponent<Object_Property>();
            property.obj_destory_delay = 0.5f;
            property.obj_respawn = respawn;
            go.SetActive(true);
            return property;
        }
        var ball = Thing("Ball", true);
        var rock = Thing("Rock", false);
        Frames();

        // The 0.5 s delay is checked from both sides: still active at 0.45 s and gone at 0.55 s.
        // The cloud appears at the object's position, and after the 2 s respawn delay the ball is
        // active again.
        Engine.SetMouse(ball.gameObject, false);
        Seconds(0.45f);
        Assert.True(ball.gameObject.activeSelf);
        Seconds(0.1f);
        Assert.False(ball.gameObject.activeSelf);
        Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("Cloud(Clone)").transform.position);
        Seconds(2);
        Assert.True(ball.gameObject.activeSelf);

        // With respawn off, the rock is destroyed rather than hidden, and the null check relies on
        // Unity's destroyed-object equality.
        Engine.SetMouse(rock.gameObject, false);
        Seconds(0.6f);
        Assert.True(rock == null);
    }

    [Fact]
    public void The_sister_travels_to_the_next_hole_without_bouncing_back_unless_a_rock_blocks()
    {
        Abigail(new Vector3(0, 0, -50));
        var manager = Obj("Rabbit_Holes", "RabbitHoles").AddComponent<Rabbit_Manager>();
        manager.sister = abigail;
        // The holes sit at x = 0, 30 and 60. Only hole 1 has skip false, and hole 2 starts
        // inactive.
        for (int i = 0; i < 3; i++)
        {
            var hole = Trigger("Hole_" + i, new Vector3(i * 30, 0, 0));
            hole.AddComponent<Rabbit_Hole_Travel>().skip = i != 1;
            hole.SetActive(i < 2);
            manager.holes.Add(hole);
        }
        // The tagged rock sits one unit from hole 0 and is expected to stop travel; Abigail stays
        // at the origin until it is moved to z = 50.
        var rock = Obj("Big_Rock", "big_rock", position: new Vector3(0, 0, 1));
        rock.AddComponent<BoxCollider>();
        Frames();

        agent.Warp(Vector3.zero);
        Frames(3);
        Assert.Equal(Vector3.zero, abigail.transform.position);
        rock.transform.position = new Vector3(0, 0, 50);
        // Once the rock is gone, Abigail reaches hole 1 at (30, 0, 0) within three frames and is
        // still there ten frames later, so arriving at a hole does not send her back.
        Frames(3);
        Assert.Equal(new Vector3(30, 0, 0), abigail.transform.position);
        Frames(10);
        Assert.Equal(new Vector3(30, 0, 0), abigail.transform.position);

        // Stepping out of hole 1 and back in is expected to activate hole 2 and move her to (60,
        // 0, 0).
        agent.Warp(new Vector3(30, 0, -10));
        Frames();
        agent.Warp(new Vector3(30, 0, 0));
        Frames(2);
        Assert.True(manager.holes[2].activeSelf);
        Assert.Equal(new Vector3(60, 0, 0), abigail.transform.position);
    }

    [Fact]
    public void A_hand_on_the_meteor_turns_yellow_and_a_finger_at_the_end_lights_the_flame()
    {
        // Touch_Feedback sits on an object named RightHandAnchor, and Change_Color's touch field
        // points at it.
        var anchor = Obj("RightHandAnchor");
        var feedback = anchor.AddComponent<Touch_Feedback>();
        // The hand starts at z = −20, away from the meteor trigger at the origin; with nothing
        // touched, the skin's _BaseColor is expected to be blue.
        var hand = Obj("Hand", position: new Vector3(0, 0, -20), active: false);
        hand.AddComponent<SphereCollider>();
        hand.AddComponent<Turn_Hand_Yellow>().touch_script = feedback;
        hand.AddComponent<Change_Color>().touch = anchor;
        var skin = Obj("Hand_Skin", parent: hand.transform).AddComponent<SkinnedMeshRenderer>();
        hand.SetActive(true);
        Obj("Meteor", "Meteor").AddComponent<SphereCollider>().isTrigger = true;
        var match = Obj("Match", position: new Vector3(40, 0, 0), active: false).AddComponent<Flame_Starter>();
        match.flame = Obj("Flame", active: false);
        // Match_End is the only BoxCollider under the match, so index 0 of GetComponentsInChildren
        // is Match_End, and that is where Flame_End goes.
        Trigger("Match_End", new Vector3(45, 0, 0)).transform.SetParent(match.transform);
        match.transform.GetComponentsInChildren<BoxCollider>()[0].gameObject.AddComponent<Flame_End>();
        match.gameObject.SetActive(true);
        Frames();
        Assert.Equal(Color.blue, skin.material.GetColor("_BaseColor"));

        hand.transform.position = Vector3.zero;
        Frames(2);
        Assert.Equal(Color.yellow, skin.material.GetColor("_BaseColor"));
        hand.transform.position = new Vector3(0, 0, -20);
        Frames(2);
        Assert.Equal(Color.blue, skin.material.GetColor("_BaseColor"));

        // A collider tagged "Finger" placed on the match end at (45, 0, 0) is expected, within two
        // frames, to set end_triggered and show the flame.
        var finger = Obj("Finger", "Finger", position: new Vector3(45, 0, 0));
        finger.AddComponent<SphereCollider>();
        Frames(2);
        Assert.True(match.end_triggered);
        Assert.True(match.flame.activeSelf);
    }

    [Fact]
    public void A_target_walks_Abigail_there_with_the_hands_locked_and_frees_them_on_arrival()
    {
        Abigail();
        Book();
        Hands();
        // Both the object and the script start off, so nothing happens until the script is enabled
        // below.
        var go = Obj("Walk_Target", active: false);
        var target = go.AddComponent<Set_Abigail_Target>();
        agent.speed = 10;
        agent.stoppingDistance = 1;
        // The spot lies 30 units from Left(0), since √(24² + 18²) = 30. At speed 10 Abigail needs
        // about 3 s, so five seconds is enough to come within the stopping distance of 1.
        target.target = Obj("Spot", position: Left(0) + new Vector3(24, 0, 18));
        target.one_time = true;
        target.can_move_after_arrival = true;
        target.enabled = false;
        go.SetActive(true);
        Frames();

        target.enabled = true;
        Frames();
        Assert.Equal(target.target.transform.position, agent.destination);
        // Both hands are locked while she walks and unlocked on arrival, and the one-time target
        // then disables itself.
        Assert.False(left.sister_can_move || right.sister_can_move);
        Seconds(5);
        Assert.True(left.sister_can_move && right.sister_can_move);
        Assert.False(target.enabled);

        // When the target is enabled again, the destination is Left(0), where she was just warped,
        // not the spot, and the left hand stays free.
        agent.Warp(Left(0));
        target.enabled = true;
        Frames();
        Assert.Equal(Left(0), agent.destination);
        Assert.True(left.sister_can_move);
    }

    [Fact]
    public void Locks_on_the_hands_show_and_hide_their_stars_and_particles()
    {
        Abigail(new Vector3(0, 0, -30));
        Book();
        Hands();
        // Every lock component shares one object, which is created inactive. Only the on star
        // starts visible, and the sparkle starts hidden.
        var go = Obj("Locks", active: false);
        var disable = go.AddComponent<Disable_Select>();
        var check = go.AddComponent<Check_Select>();
        check.one_time = true;
        check.off_star = Obj("Off_Star", active: false);
        check.on_star = Obj("On_Star");
        var ps = go.AddComponent<Disable_PS_For_Select>();
        ps.ps = Obj("Select_PS");
        go.AddComponent<MeshRenderer>();
        var text = go.AddComponent<Text_Particle_Enable>();
        text.to_enable.Add(Obj("Text_Sparkle", active: false));
        go.SetActive(true);
        var on_enable = Obj("Lock_On_Enable", active: false);
        on_enable.AddComponent<On_Enable_Disable_Movement>();
        var spot = Obj("Lock_Spot", position: new Vector3(0, 0, 5), active: false);
        spot.AddComponent<Enter_Location_Disable_Abigail_Movement>().buffer = 2;
        spot.SetActive(true);
        Frames(2);
        Assert.True(ps.ps.activeSelf && text.to_enable[0].activeSelf);
        Assert.True(check.on_star.activeSelf);

        // DisableSelect hides the particle system and the sparkle and swaps the on star for the
        // off star.
        disable.DisableSelect();
        Frames();
        Assert.False(ps.ps.activeSelf || text.to_enable[0].activeSelf);
        Assert.True(check.off_star.activeSelf && !check.on_star.activeSelf);

        // With both hands free and the MeshRenderer disabled, the particle system comes back but
        // the sparkle stays hidden.
        left.sister_can_move = right.sister_can_move = true;
        go.GetComponent<MeshRenderer>().enabled = false;
        Frames();
        Assert.True(ps.ps.activeSelf);
        Assert.False(text.to_enable[0].activeSelf);
        // Activating Lock_On_Enable locks both hands with no frame in between.
        on_enable.SetActive(true);
        Assert.False(left.sister_can_move || right.sister_can_move);

        // Abigail walks from z = −30 toward z = 4, one unit from the spot at z = 5, whose buffer
        // is 2. Her hands are still free after 2 s and locked after 4 s.
        left.sister_can_move = right.sister_can_move = true;
        agent.SetDestination(new Vector3(0, 0, 4));
        Seconds(2);
        Assert.True(left.sister_can_move);
        Seconds(2);
        Assert.False(left.sister_can_move || right.sister_can_move);
    }

    [Fact]
    public void Nav_mesh_sources_list_enabled_tagged_meshes_and_terrains_and_agents_go_to_their_goal()
    {
        // m_Meshes and m_Terrains are static, so entries left by other tests would otherwise
        // change the count.
        NavMeshSourceTag.m_Meshes.Clear();
        NavMeshSourceTag.m_Terrains.Clear();
        // There are four sources: a mesh, a filter without a mesh, a terrain, and a mesh whose tag
        // is disabled after activation.
        var ground = Obj("Ground", position: new Vector3(1, 2, 3), active: false);
        ground.AddComponent<MeshFilter>().sharedMesh = new Mesh();
        ground.AddComponent<NavMeshSourceTag>();
        var empty = Obj("No_Mesh", active: false);
        empty.AddComponent<MeshFilter>();
        empty.AddComponent<NavMeshSourceTag>();
        var hill = Obj("Hill", position: new Vector3(4, 5, 6), active: false);
        hill.AddComponent<Terrain>().terrainData = new TerrainData();
        hill.AddComponent<NavMeshSourceTag>();
        var hidden = Obj("Hidden", active: false);
        hidden.AddComponent<MeshFilter>().sharedMesh = new Mesh();
        hidden.AddComponent<NavMeshSourceTag>();
        foreach (var go in new[] { ground, empty, hill, hidden }) go.SetActive(true);
        hidden.GetComponent<NavMeshSourceTag>().enabled = false;
        var walker = Obj("Walker", active: false);
        walker.AddComponent<NavMeshAgent>();
        walker.AddComponent<NavAgentMove>().goal = hill.transform;
        walker.SetActive(true);
        Frames();

        // The list starts with one default entry, yet ends with two, so Collect replaces the
        // contents rather than appending. Only the ground mesh and the hill terrain are kept, in
        // that order.
        var sources = new List<NavMeshBuildSource> { new NavMeshBuildSource() };
        NavMeshSourceTag.Collect(ref sources);
        Assert.Equal(2, sources.Count);
        Assert.Equal(NavMeshBuildSourceShape.Mesh, sources[0].shape);
        Assert.Same(ground.GetComponent<MeshFilter>().sharedMesh, sources[0].sourceObject);
        Assert.Equal(ground.transform.localToWorldMatrix, sources[0].transform);
        Assert.Equal(NavMeshBuildSourceShape.Terrain, sources[1].shape);
        Assert.Same(hill.GetComponent<Terrain>().terrainData, sources[1].sourceObject);
        Assert.Equal(new Vector3(4, 5, 6), sources[1].transform.MultiplyPoint(Vector3.zero));
        Assert.All(sources, s => Assert.Equal(0, s.area));
        Assert.Equal(hill.transform.position, walker.GetComponent<NavMeshAgent>().destination);
    }

    [Fact]
    public void Train_data_counts_each_target_from_one_and_totals_the_three_counters()
    {
        var data = new AirSig.TrainData();
        // Each target's count starts at 1 and rises by one per call. Total adds all three
        // counters: 2 + 1 user, 1 common and 1 failed give 5.
        Assert.Equal(1, data.IncUserGestureCount(1));
        Assert.Equal(2, data.IncUserGestureCount(1));
        Assert.Equal(1, data.IncUserGestureCount(2));
        Assert.Equal(1, data.IncCommonGestureCount(1));
        Assert.Equal(1, data.IncFailedGestureCount(3));
        Assert.Equal(5, data.Total());
    }

    [Fact]
    public void Sound_test_keys_play_their_effects_where_they_say()
    {
        var go = Obj("Sound_Test", position: new Vector3(1, 2, 3), active: false);
        var script = go.AddComponent<TestScript>();
        script.testSound1 = new SoundFXRef { name = "Chime" };
        script.testSound2 = new SoundFXRef { name = "Gong" };
        go.SetActive(true);
        Frames();
        // Console output is captured in a StringWriter. The original writer is restored before the
        // assert, so the capture holds only the two sound lines.
        var log = new StringWriter();
        var console = System.Console.Out;
        System.Console.SetOut(log);
        Engine.PressKey(KeyCode.Alpha1);
        Frames(2);
        Engine.PressKey(KeyCode.Alpha2);
        Frames();
        System.Console.SetOut(console);
        // Alpha1 plays testSound1 at the script's position (1, 2, 3); Alpha2 plays testSound2 at
        // (5, 0, 0).
        Assert.Equal($"SoundFXRef Chime played at {new Vector3(1, 2, 3)}{System.Environment.NewLine}SoundFXRef Gong played at {new Vector3(5, 0, 0)}{System.Environment.NewLine}", log.ToString());
    }
}
