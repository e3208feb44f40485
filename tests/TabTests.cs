/*
 * Checks pull tabs and the components that react to a tab reaching its end or returning to its
 * start. These include page turns and the menu, lists and animators, doors, Abigail's movement and
 * target, a leaf pile, mouse-driven tabs, locking, and proportional animators. Tabs are moved with
 * Pull by signed amounts and read through Tab_Start, Tab_End or pulledToEnd. Several tests pull a
 * tab back to its start and out again to show whether an effect repeats per opening or runs only
 * once.
 */
using UnityEngine;
using Xunit;

public class TabTests : Game
{
    [Fact]
    public void A_pulled_tab_reports_its_end_and_pushed_back_its_start()
    {
        var tab = Tab();
        tab.gameObject.SetActive(true);
        Frames();
        Assert.True(tab.Tab_Start());

        Pull(tab, 2);
        Assert.True(tab.Tab_End());
        Assert.False(tab.Tab_Start());
        // The end state holds until the tab is fully back. After +2 then -1.5, the tab still
        // reports its end, and only the last -0.5 brings back Tab_Start.
        Pull(tab, -1.5f);
        Assert.True(tab.Tab_End());
        Pull(tab, -0.5f);
        Assert.True(tab.Tab_Start());
        Assert.False(tab.Tab_End());
    }

    [Fact]
    public void A_tab_is_held_in_its_bounds_pinned_on_locked_axes_and_stuck_after_max()
    {
        var tab = Tab();
        var flipped = Tab("Flipped", new Vector3(20, 0, 0));
        // Swapping min_x and max_x with flip_checks set gives a tab whose limits run the other
        // way.
        flipped.flip_checks = true;
        (flipped.min_x, flipped.max_x) = (flipped.max_x, flipped.min_x);
        flipped.stuck_after_max = true;
        tab.gameObject.SetActive(true);
        flipped.gameObject.SetActive(true);
        Frames();

        // x is expected to be clamped to -5, with y and z pinned to 0 and the rotation reset. A
        // pull of -20 should stop at the other bound, x 5.
        tab.transform.position = new Vector3(-8, 3, 1);
        tab.transform.rotation = Quaternion.Euler(0, 90, 0);
        Frames();
        Assert.Equal(new Vector3(-5, 0, 0), tab.transform.position);
        Assert.True(tab.transform.rotation == Quaternion.identity);
        Pull(tab, -20);
        Assert.Equal(new Vector3(5, 0, 0), tab.transform.position);

        // From x 20 the flipped tab stops at x 15 and reports its end. With stuck_after_max its
        // OVRGrabbable is gone a frame later, while the plain tab keeps its own.
        Pull(flipped, 9);
        Assert.Equal(new Vector3(15, 0, 0), flipped.transform.position);
        Assert.True(flipped.Tab_End());
        Frames();
        Assert.Null(flipped.GetComponent<OVRGrabbable>());
        Assert.NotNull(tab.GetComponent<OVRGrabbable>());
    }

    [Fact]
    public void Tabs_turn_the_book_to_the_menu_and_back()
    {
        Abigail();
        Book(4);
        var turn = Tab("Turn_Tab", new Vector3(0, 50, 0));
        turn.gameObject.AddComponent<Tab_Turn_Page>();
        var to_menu = Tab("Menu_Tab", new Vector3(20, 50, 0));
        to_menu.gameObject.AddComponent<To_Main_Menu>().menu_ref = panels.panels[3];
        var back = Tab("Return_Tab", new Vector3(40, 50, 0));
        back.gameObject.AddComponent<Return_From_Menu>().abigail = abigail;
        foreach (var tab in new[] { turn, to_menu, back }) tab.gameObject.SetActive(true);
        Frames();

        // Two openings, with a return to start between them, leave the book on panel 1.
        Pull(turn, 2);
        Pull(turn, -2);
        Pull(turn, 2);
        Assert.Equal(1, panels.current_panel);

        // While the tab is held, the pull alone leaves the panel unchanged. After GrabEnd, Abigail
        // is hidden at once and panels[3] is active 0.5 seconds later. Pushing the tab back
        // restores Abigail and panel 1.
        var hand = Obj("RightHandAnchor").AddComponent<OVRGrabber>();
        to_menu.GetComponent<OVRGrabbable>().GrabBegin(hand);
        Pull(to_menu, 2);
        Assert.Equal(1, panels.current_panel);
        to_menu.GetComponent<OVRGrabbable>().GrabEnd();
        Frames();
        Assert.False(abigail.activeSelf);
        Seconds(0.5f);
        Assert.True(panels.panels[3].activeSelf);
        Pull(to_menu, -2);
        Assert.True(abigail.activeSelf);
        Assert.Equal(1, panels.current_panel);

        panels.turn_to_page(3);
        Seconds(0.5f);
        Pull(back, 2);
        Assert.Equal(1, panels.current_panel);
        // A half return (-0.5 then +0.5) never reaches the start, so no new end is seen and the
        // book stays on panel 2. A full -2, +2 cycle returns it to panel 1.
        panels.turn_to_page(2);
        Pull(back, -0.5f);
        Pull(back, 0.5f);
        Assert.Equal(2, panels.current_panel);
        Pull(back, -2);
        Pull(back, 2);
        Assert.Equal(1, panels.current_panel);
    }

    [Fact]
    public void A_tab_end_switches_lists_and_animators_and_its_start_switches_them_back()
    {
        var tab = Tab();
        var lists = tab.gameObject.AddComponent<Pull_Tab_Enable_Disable>();
        lists.enable_list.Add(Obj("Shown_At_End", active: false));
        lists.disable_list.Add(Obj("Hidden_At_End"));
        var animators = tab.gameObject.AddComponent<Pull_Tab_Enable_Animator>();
        animators.enable_list.Add(Obj("Tree").AddComponent<Animator>());
        animators.enable_list[0].enabled = false;
        var play = tab.gameObject.AddComponent<Pull_Tab_Play_Animation>();
        play.animator_list.Add(Obj("Door").AddComponent<Animator>());
        tab.gameObject.SetActive(true);
        Frames();

        // At the end, the two lists swap state, the disabled Animator is enabled, and Door gets
        // Tab_End true and Tab_Start false. Back at the start, the lists and Animator are reversed
        // and Tab_Start is set.
        Pull(tab, 2);
        Assert.True(lists.enable_list[0].activeSelf);
        Assert.False(lists.disable_list[0].activeSelf);
        Assert.True(animators.enable_list[0].enabled);
        Assert.True(play.animator_list[0].GetBool("Tab_End"));
        Assert.False(play.animator_list[0].GetBool("Tab_Start"));

        Pull(tab, -2);
        Assert.False(lists.enable_list[0].activeSelf);
        Assert.True(lists.disable_list[0].activeSelf);
        Assert.False(animators.enable_list[0].enabled);
        Assert.True(play.animator_list[0].GetBool("Tab_Start"));
    }

    [Fact]
    public void A_door_tab_runs_its_behaviour_once_per_opening()
    {
        Abigail(new Vector3(0, 0, 50));
        Hands();
        var door = Tab("Door_Tab");
        var action = door.gameObject.AddComponent<Door_Action_VR>();
        action.door_animator = Obj("Door").AddComponent<Animator>();
        var behaviour = door.gameObject.AddComponent<Enable_Move_To_Target>();
        var enemy = Obj("Enemy", "Enemy", position: new Vector3(30, 0, 0), active: false);
        enemy.AddComponent<UnityEngine.AI.NavMeshAgent>();
        var chase = enemy.AddComponent<Move_To_Target>();
        chase.target = abigail;
        chase.enabled = false;
        enemy.SetActive(true);
        behaviour.to_activate.Add(enemy);
        behaviour.to_activate.Add(Obj("Lantern", active: false));
        var once = Tab("Once_Tab", new Vector3(20, 0, 0));
        once.gameObject.AddComponent<Tab_Action_VR>();
        var target = Obj("Abigail_Target", active: false).AddComponent<Set_Abigail_Target>();
        target.target = Obj("Spot");
        target.gameObject.SetActive(true);
        once.gameObject.AddComponent<Disable_Set_Abigail_Target>().abigail_target_script = target;
        door.gameObject.SetActive(true);
        once.gameObject.SetActive(true);
        Frames();

        // Opening the door is expected to set Tab_End, enable the disabled Move_To_Target and show
        // Lantern.
        Pull(door, 2);
        Assert.True(action.door_animator.GetBool("Tab_End"));
        Assert.True(chase.enabled);
        Assert.True(behaviour.to_activate[1].activeSelf);
        // The enemy starts about 58.3 units from Abigail (30 along x and 50 along z), so a
        // distance under 57 after 30 frames shows it moved toward her.
        Frames(30);
        Assert.True(Vector3.Distance(enemy.transform.position, abigail.transform.position) < 57);
        // Lantern, hidden by hand, stays hidden until the door is opened again, when it is shown
        // anew.
        behaviour.to_activate[1].SetActive(false);
        Frames();
        Assert.False(behaviour.to_activate[1].activeSelf);
        Pull(door, -2);
        Assert.True(action.door_animator.GetBool("Tab_Start"));
        Assert.False(action.door_animator.GetBool("Tab_End"));
        Pull(door, 2);
        Assert.True(behaviour.to_activate[1].activeSelf);

        // Once_Tab disables the target on its first opening only. Re-enabled by hand, the target
        // stays enabled through a second cycle.
        Pull(once, 2);
        Assert.False(target.enabled);
        target.enabled = true;
        Pull(once, -2);
        Pull(once, 2);
        Assert.True(target.enabled);
    }

    [Fact]
    public void Pulled_tabs_free_Abigail_show_her_target_and_explode_the_leaf_pile_once()
    {
        Abigail();
        Book();
        Music("LFPILE_END_SOUNDFX");
        Hands();
        var tabs = new[] { Tab("Tab_A"), Tab("Tab_B", new Vector3(20, 0, 0)) };
        var pull_all = Obj("Pull_All", active: false).AddComponent<Pull_All_Set_Abigail_Target>();
        pull_all.pull_tabs.AddRange(tabs);
        pull_all.system_object = Obj("Target_System", active: false);
        tabs[0].gameObject.AddComponent<Pull_Tab_Enable_Abigail_Movement>();
        var leaves = tabs[1].gameObject.AddComponent<Leaf_Pile_Exploder>();
        leaves.explosion = Obj("Leaf_Explosion");
        Engine.MakePrefab(leaves.explosion);
        leaves.spawnLocation = Obj("Leaf_Marker", position: new Vector3(5, 1, 5));
        foreach (var tab in tabs) tab.gameObject.SetActive(true);
        pull_all.gameObject.SetActive(true);
        Frames();
        // Movement is switched off on both hands after start-up, so each pull's effect can be
        // seen.
        left.sister_can_move = right.sister_can_move = false;

        // Pulling Tab_A alone frees both hands but leaves system_object hidden. A second cycle
        // does not free the hand again.
        Pull(tabs[0], 2);
        Assert.True(left.sister_can_move && right.sister_can_move);
        Assert.False(pull_all.system_object.activeSelf);
        left.sister_can_move = false;
        Pull(tabs[0], -2);
        Pull(tabs[0], 2);
        Assert.False(left.sister_can_move);

        // With both tabs pulled, system_object is shown, the sound plays, one Leaf_Explosion clone
        // appears at the marker's (5, 1, 5) and the marker is destroyed. A second cycle adds no
        // further clone.
        Pull(tabs[1], 2);
        Assert.True(pull_all.system_object.activeSelf);
        Assert.True(Playing("LFPILE_END_SOUNDFX"));
        Assert.Equal(new Vector3(5, 1, 5), GameObject.Find("Leaf_Explosion(Clone)").transform.position);
        Assert.True(leaves.spawnLocation == null);
        Pull(tabs[1], -2);
        Pull(tabs[1], 2);
        Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Leaf_Explosion(Clone)");
    }

    [Fact]
    public void A_mouse_dragged_tab_steps_to_its_end_and_opens_the_door()
    {
        var go = Obj("Mouse_Tab", active: false);
        go.AddComponent<BoxCollider>();
        var tab = go.AddComponent<Pull_Tab>();
        tab.tab = go;
        var door = go.AddComponent<Door_Action_NotVR>();
        door.door_animator = Obj("Door").AddComponent<Animator>();
        go.AddComponent<Enable_Move_To_Target>().to_activate.Add(Obj("Hall", active: false));
        go.SetActive(true);
        Frames();
        // Tab_Start is set on the animator during start-up, before any drag.
        Assert.True(door.door_animator.GetBool("Tab_Start"));

        // With Mouse X at 1 and the mouse held on the tab, each frame moves it 7/60 up y. Ten
        // frames give about 1.167 and do not reach the end, which is reached by twenty-one frames
        // (at most 2.45).
        Engine.SetAxis("Mouse X", 1);
        Engine.SetMouse(go, true);
        Frames(10);
        Assert.False(tab.pulledToEnd());
        Assert.Equal(10 * 7 / 60f, go.transform.position.y, 3);
        Frames(11);
        Assert.True(tab.pulledToEnd());
        Assert.True(door.door_animator.GetBool("Tab_End"));
        // GameObject.Find returns only active objects, so a non-null result shows Hall was
        // activated.
        Assert.True(GameObject.Find("Hall") != null);
    }

    [Fact]
    public void Pull_Tab_Two_steps_per_Activate_and_Tab_Locker_pins_until_pulled_past_every_threshold()
    {
        var two = Obj("Tab_Two", active: false).AddComponent<Pull_Tab_Two>();
        two.tab = two.gameObject;
        two.gameObject.SetActive(true);
        var reversed = Obj("Reversed_Tab", active: false).AddComponent<Pull_Tab_Two>();
        reversed.tab = reversed.gameObject;
        reversed.pull_direction = false;
        reversed.start_position = 1;
        reversed.gameObject.SetActive(true);
        var locker = Obj("Locked_Tab", position: new Vector3(20, 0, 0), active: false).AddComponent<Tab_Locker>();
        locker.lock_x = locker.lock_y = locker.lock_z = true;
        locker.minx_travel = locker.miny_travel = locker.minz_travel = 0.5f;
        locker.gameObject.SetActive(true);
        Engine.SetAxis("Mouse X", 1);
        Frames();

        // Each Activate message steps the tab 7/60, so two give about 0.233. The reversed tab,
        // with pull_direction false and start_position 1, reports its end at once.
        two.SendMessage("Activate");
        two.SendMessage("Activate");
        Frames();
        Assert.Equal(2 * 7 / 60f, two.transform.position.y, 3);
        Assert.True(reversed.pulledToEnd());

        // Every axis is locked with a minimum travel of 0.5. Offsets (0.6, 0.6, 0.3) fall short on
        // z and snap back to start. (0.55, 0.55, 0.55) clear all three and unlock the tab, which
        // then keeps a far position. (0.5, 0.5, 0.2) fall short on z again, relocking the tab and
        // snapping it back.
        var start = locker.transform.position;
        locker.transform.position = start + new Vector3(0.6f, 0.6f, 0.3f);
        Frames();
        Assert.Equal(start, locker.transform.position);
        locker.transform.position = start + new Vector3(0.55f, 0.55f, 0.55f);
        Frames(2);
        Assert.False(locker.Tab_Locked());
        locker.transform.position = start + new Vector3(2, 2, 2);
        Frames();
        Assert.False(locker.Tab_Locked());
        Assert.Equal(start + new Vector3(2, 2, 2), locker.transform.position);
        locker.transform.position = start + new Vector3(0.5f, 0.5f, 0.2f);
        Frames();
        Assert.True(locker.Tab_Locked());
        Assert.Equal(start, locker.transform.position);
    }

    [Fact]
    public void Flower_gate_and_raccoons_follow_the_tab_in_proportion()
    {
        var go = Obj("Story_Tab", active: false);
        var flower = go.AddComponent<Flower_Tab_Animator>();
        flower.tab_end = 2;
        flower.flower_end = 4;
        flower.flower_object = Obj("Flower", position: new Vector3(0, 1, 0));
        var gate = go.AddComponent<Gate_Tab_Animator>();
        gate.tab_end = 1;
        gate.rotation_y_end = 90;
        gate.gate_object = Obj("Gate");
        var raccoons = go.AddComponent<Raccoon_Tab_Animator>();
        raccoons.tab_end = 1;
        raccoons.scale_start = 1;
        raccoons.scale_end = 3;
        raccoons.rotation_z_end = 40;
        raccoons.raccoon_array = new[] { Obj("Raccoon_A"), Obj("Raccoon_B") };
        go.SetActive(true);
        Frames();

        // With the tab at (1, 0.5, 0), the gate and raccoons are expected halfway: 45 of 90
        // degrees, scale 2 between 1 and 3, and z rotation 20 of 40. The flower rises from y 1 to
        // 3.
        go.transform.position = new Vector3(1, 0.5f, 0);
        Frames();
        Assert.Equal(3, flower.flower_object.transform.position.y, 3);
        Assert.Equal(45, gate.gate_object.transform.eulerAngles.y, 2);
        foreach (var raccoon in raccoons.raccoon_array)
        {
            Assert.Equal(new Vector3(2, 2, 2), raccoon.transform.localScale);
            Assert.Equal(20, raccoon.transform.eulerAngles.z, 2);
        }
    }
}
