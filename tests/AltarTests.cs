/*
 * Exercises the altar-area scripts in a scene with Abigail, the book, the sounds they use and the
 * hands: taking and lighting the torch, burning the stakes that drop the bridge, snapping the
 * marble into the altar on panel 20, and the timed dialogue lines at the altar and the cliff. Most
 * objects are created inactive, given their references, then activated. The assertions follow
 * fixed steps of frames or seconds, so the timings they check are part of what the tests pin down.
 */
using UnityEngine;
using Xunit;

public class AltarTests : Game
{
    /// <summary>
    /// count goes to Book; the marble test passes 21 so that panel 20 exists.
    /// </summary>
    void Scene(int count = 3)
    {
        Abigail();
        Book(count);
        Music("VR_SOUNDFX", "MENU_CON_SOUNDFX", "STAKEFIRE_SOUNDFX", "BRIDGEFALL_SOUNDFX", "METEOR_SOUNDFX", "PILLARFALL_SOUNDFX");
        Hands();
        Frames();
    }

    // Sends Abigail next to the object, as a pointer does, and lets her walk there.
    void Walk(GameObject to, Vector3 offset, float seconds = 8)
    {
        // The offset sets how far from the object she stops, which the reach tests vary; seconds
        // is how long the game runs before the caller asserts.
        agent.SetDestination(to.transform.position + offset);
        to.SendMessage("Activate");
        Seconds(seconds);
    }

    [Fact]
    public void Abigail_takes_the_torch_and_lights_it_at_the_fire_once_the_trees_turned()
    {
        Scene();
        var torch = Target("Torch", "Abigail_Object", new Vector3(-10, 0, 10));
        var grab = torch.AddComponent<Abigail_Grab_Torch>();
        grab.abigail = agent;
        grab.abigail_state = state;
        var trees = Tab("Tree_Tab", new Vector3(40, 0, 0));
        var rotate = trees.gameObject.AddComponent<Tab_Rotate_Trees>();
        rotate.sound_manager = sound;
        rotate.tree_animators.Add(Obj("Tree").AddComponent<Animator>());
        rotate.to_activate.Add(Obj("Fire", active: false));
        rotate.to_deactivate.Add(Obj("Cold_Pit"));
        trees.gameObject.SetActive(true);
        var fire = Obj("Campfire", position: new Vector3(-10, 0, -20), active: false).AddComponent<Abigail_Light_Torch>();
        fire.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        fire.abigail_state = state;
        fire.rotate_trees_script = rotate;
        fire.walk_torch = Obj("Walk_Torch").AddComponent<Abigail_Torch>();
        fire.walk_torch.flame = Obj("Walk_Flame", active: false);
        fire.stand_torch = Obj("Stand_Torch").AddComponent<Abigail_Torch>();
        fire.stand_torch.flame = Obj("Stand_Flame", active: false);
        fire.gameObject.SetActive(true);
        // With the right hand pointed at the torch, holding the index trigger takes it: 3.5
        // seconds later the torch is hidden and the state is 1.
        right_hand.transform.LookAt(torch.transform);
        Frames();

        OVRInput.Set(OVRInput.RawAxis1D.RIndexTrigger, 1);
        Seconds(3.5f);
        Assert.False(torch.activeSelf);
        Assert.Equal(1, state.get_state());

        // Reaching the campfire before the trees have turned leaves the state at 1.
        agent.SetDestination(new Vector3(-10, 0, -20));
        Seconds(9);
        Assert.Equal(1, state.get_state());
        agent.Warp(Left(0));
        Pull(trees, 2);
        Assert.True(rotate.tree_animators[0].GetBool("turn_trees"));
        Assert.True(rotate.to_activate[0].activeSelf);
        Assert.False(rotate.to_deactivate[0].activeSelf);
        // The fire sound starts only one frame after the tab turns the trees, and by then the
        // tab's Tab_Rotate_Trees has been removed.
        Assert.False(Playing("STAKEFIRE_SOUNDFX"));
        Frames();
        Assert.True(Playing("STAKEFIRE_SOUNDFX"));
        Assert.Null(trees.GetComponent<Tab_Rotate_Trees>());

        // Once the trees have turned, reaching the campfire moves the state to 2 and lights the
        // flames of both torches; the walking torch's flame still burns a frame later.
        agent.Warp(new Vector3(-10, 0, -20));
        Frames(2);
        Assert.Equal(2, state.get_state());
        Assert.True(fire.walk_torch.flame.activeSelf && fire.stand_torch.flame.activeSelf);
        Frames();
        Assert.True(fire.walk_torch.flame.activeSelf);
    }

    Abigail_Burn_Stake Stake(string name, Vector3 position)
    {
        var stake = Obj(name, position: position, active: false).AddComponent<Abigail_Burn_Stake>();
        stake.abigail = agent;
        stake.abigail_state = state;
        stake.burn_ps = Obj(name + "_Fire", active: false);
        stake.music_manager = sound;
        stake.gameObject.SetActive(true);
        return stake;
    }

    [Fact]
    public void Stakes_burn_only_within_reach_in_state_2_of_act_1_and_both_drop_the_bridge()
    {
        Scene();
        var left_stake = Stake("Left_Stake", new Vector3(0, 0, 20));
        var right_stake = Stake("Right_Stake", new Vector3(20, 0, 20));
        var check = Obj("Stake_Check", active: false).AddComponent<Stake_Check>();
        check.left_stake = left_stake.gameObject;
        check.right_stake = right_stake.gameObject;
        check.bridge_animator = Obj("Bridge").AddComponent<Animator>();
        check.sound_manager = sound;
        check.gameObject.SetActive(true);
        var right_only = Obj("Right_Stake_Only", position: new Vector3(40, 0, 20), active: false).AddComponent<Abigail_Burn_Stake_Right>();
        right_only.abigail = agent;
        right_only.abigail_state = state;
        right_only.bridge_animator = check.bridge_animator;
        right_only.gameObject.SetActive(true);
        var piece = Obj("Altar_Piece", position: new Vector3(-20, 0, 20)).AddComponent<Abigail_Altar_Piece>();
        piece.abigail = agent;
        piece.abigail_state = state;
        Frames();
        // The stakes are tested in act 1, state 2, set after the first frame.
        state.set_act(1);
        state.set_state(2);

        // Stopping 6 units away does not burn the stake; the next 2-second walk to 4 units does,
        // so the reach lies between 4 and 6 units.
        Walk(left_stake.gameObject, new Vector3(0, 0, -6));
        Assert.False(left_stake.burn_ps.activeSelf);
        Walk(left_stake.gameObject, new Vector3(0, 0, -4), 2);
        Assert.True(left_stake.burn_ps.activeSelf);
        Assert.True(Playing("STAKEFIRE_SOUNDFX"));
        Assert.True(left_stake.burned);
        Assert.False(left_stake.gameObject.activeSelf);
        Assert.True(check.bridge_animator.GetBool("Stakes_Active"));

        // At 20 units from the right-only stake nothing happens; standing on it sets
        // Stake_Right_Burned on the bridge animator shared with Stake_Check.
        Walk(right_only.gameObject, new Vector3(0, 0, -20));
        Assert.True(right_only.gameObject.activeSelf);
        Walk(right_only.gameObject, Vector3.zero);
        Assert.True(check.bridge_animator.GetBool("Stake_Right_Burned"));

        // Burning the second stake sets Stakes_Burned, plays the bridge sound, returns the state
        // to 0 and removes Stake_Check.
        Walk(right_stake.gameObject, new Vector3(0, 0, -4));
        Assert.True(check.bridge_animator.GetBool("Stakes_Burned"));
        Assert.True(Playing("BRIDGEFALL_SOUNDFX"));
        Assert.Equal(0, state.get_state());
        Assert.Null(check.GetComponent<Stake_Check>());

        // The altar piece is out of reach at 9 units and taken at 7, which sets the state to 1 and
        // hides the piece.
        Walk(piece.gameObject, new Vector3(0, 0, -9));
        Assert.True(piece.gameObject.activeSelf);
        Walk(piece.gameObject, new Vector3(0, 0, -7));
        Assert.Equal(1, state.get_state());
        Assert.False(piece.gameObject.activeSelf);
    }

    [Fact]
    public void The_marble_in_the_snap_on_panel_20_solves_the_altar_puzzle_once()
    {
        Scene(21);
        // The altar stays inactive until its trigger, snap, marble and puzzle scripts all have
        // their references, and SetActive below turns it on.
        var altar = Obj("Altar", position: new Vector3(0, 0, 30), active: false);
        altar.AddComponent<BoxCollider>().isTrigger = true;
        var snap = altar.AddComponent<Single_Puzzle_Snap>();
        snap.altar_marble = Obj("Altar_Marble", active: false);
        var marble = Obj("Marble", "Marble", position: new Vector3(0, 0, 10));
        marble.AddComponent<SphereCollider>();
        marble.AddComponent<OVRGrabbable>();
        var enable = altar.AddComponent<Enable_Marble>();
        enable.marble = marble;
        enable.panel_number = 20;
        enable.panel_system = panels;
        var puzzle = enable.puzzle_manager = altar.AddComponent<Single_Puzzle_Manager>();
        puzzle.target_object = altar;
        puzzle.test_object = marble;
        puzzle.meteor_animator = Obj("Meteor").AddComponent<Animator>();
        puzzle.behind_pillar = Obj("Behind_Pillar", position: new Vector3(30, 0, 30));
        puzzle.altar_ps.Add(Obj("Altar_PS").AddComponent<ParticleSystem>());
        // Stopped here, so a playing system after the solve shows the puzzle started it.
        puzzle.altar_ps[0].Stop();
        puzzle.meteor_marks.Add(Obj("Meteor_Mark", active: false));
        var rune = Obj("Rune_Marble", position: new Vector3(10, 0, 30));
        // Both scripts start disabled; one second after the solve, the rune standing above 0.5 and
        // turned past 40 degrees shows the puzzle has enabled them.
        rune.AddComponent<Rotate_Object>().enabled = false;
        rune.AddComponent<Levitate>().enabled = false;
        puzzle.marbles.Add(rune);
        altar.SetActive(true);
        Frames(2);
        Assert.False(marble.activeSelf);

        // Panel 20 is above panel 2, so the page turn takes half a second; by 0.6 seconds the
        // marble shows.
        panels.turn_to_page(20);
        Seconds(0.6f);
        Assert.True(marble.activeSelf);
        // Moving it 2 units from where it was placed counts as picking it up.
        marble.transform.position = new Vector3(0, 0, 12);
        Frames();
        Assert.True(enable.marble_picked_up);
        // Dropped 0.2 units above the altar inside its trigger, the marble snaps exactly onto the
        // altar's position and is swapped for the altar marble; the solved puzzle then turns off
        // grabbing, sets the meteor flag, plays the particles, sends Abigail behind the pillar,
        // stops the hands from moving her and shows the meteor mark.
        marble.transform.position = new Vector3(0, 0.2f, 30);
        Frames(2);
        Assert.Equal(altar.transform.position, marble.transform.position);
        Assert.True(snap.altar_marble.activeSelf);
        Assert.True(puzzle.puzzle_solved);
        Assert.False(marble.activeSelf);
        Assert.False(marble.GetComponent<OVRGrabbable>().enabled);
        Assert.True(puzzle.meteor_animator.GetBool("Altar_Activated"));
        Assert.True(puzzle.altar_ps[0].isPlaying);
        Assert.Equal(puzzle.behind_pillar.transform.position, agent.destination);
        Assert.False(left.sister_can_move || right.sister_can_move);
        Assert.True(puzzle.meteor_marks[0].activeSelf);
        Seconds(1);
        Assert.True(rune.transform.position.y > 0.5f);
        Assert.True(rune.transform.eulerAngles.y > 40);
    }

    [Fact]
    public void Altar_and_cliff_dialogues_play_their_lines_at_their_moments()
    {
        Scene();
        // Each speaker starts inactive at (0, 0, 20) with sounds named 1, 3 and 4, which the
        // assertions later find through its SoundManager.
        GameObject Speaker(string name, int lines)
        {
            var go = Obj(name, position: new Vector3(0, 0, 20), active: false);
            Sounds(go, "1", "3", "4");
            return go;
        }
        // The floating text receives the spawned line objects, and the assertions count its child
        // transforms.
        GameObject Text(string name)
        {
            var text = Obj(name + "_Text", position: new Vector3(0, 10, 0));
            text.AddComponent<MeshRenderer>();
            text.AddComponent<ParticleSystem>();
            return text;
        }
        // Lines are prefabs tagged Floating_Text; a spawned copy takes the prefab's name with
        // "(Clone)" appended, as the Altar_1 check expects.
        GameObject Line(string name)
        {
            var line = Obj(name, "Floating_Text");
            Engine.MakePrefab(line);
            return line;
        }
        var altar = Speaker("Altar_Dialogue", 3).AddComponent<Altar_Dialogue_Controller>();
        altar.floating_text = Text("Altar");
        altar.dialog_text = new[] { Line("Altar_1"), Line("Altar_3"), Line("Altar_4") };
        altar.text_background = Obj("Background", active: false);
        altar.height_arrow = Obj("Height_Arrow").AddComponent<ParticleSystem>();
        altar.broken_star = Obj("Broken_Star");
        altar.next_star = Obj("Next_Star", active: false);
        altar.marble_script = Obj("Marble_Flags").AddComponent<Enable_Marble>();
        // With these three disabled, the flags that the test sets by hand decide when the altar
        // dialogue moves on.
        altar.marble_script.enabled = false;
        altar.puzzle_script = altar.marble_script.gameObject.AddComponent<Single_Puzzle_Manager>();
        altar.puzzle_script.enabled = false;
        altar.meteor_script = altar.marble_script.gameObject.AddComponent<Meteor_Touch>();
        altar.meteor_script.enabled = false;
        altar.gameObject.SetActive(true);
        var cliff_go = Speaker("Cliff_Dialogue", 1);
        cliff_go.transform.position = new Vector3(0, 0, -20);
        cliff_go.AddComponent<BoxCollider>().isTrigger = true;
        var walk_to = cliff_go.AddComponent<Set_Abigail_Target>();
        walk_to.target = cliff_go;
        walk_to.enabled = false;
        var cliff = cliff_go.AddComponent<Cliff_Dialogue_Controller>();
        cliff.floating_text = Text("Cliff");
        cliff.dialog_text = Line("Cliff_1");
        cliff.text_background = altar.text_background;
        cliff.off_star = Obj("Off_Star");
        cliff.on_star = Obj("On_Star", active: false);
        var altar_voice = altar.GetComponent<SoundManager>();
        Frames();

        altar.SendMessage("Activate");
        Assert.True(altar_voice.GetSound("1").isPlaying());
        Assert.Equal("Altar_1(Clone)", altar.floating_text.GetComponentsInChildren<Transform>()[1].name);
        Seconds(5);
        Assert.False(altar.broken_star.activeSelf);
        Assert.True(altar.next_star.activeSelf);
        altar.puzzle_script.puzzle_solved = true;
        Frames();
        Assert.True(altar_voice.GetSound("3").isPlaying());
        altar.meteor_script.wait_after_touch = true;
        Seconds(1.9f);
        Assert.False(altar_voice.GetSound("4").isPlaying());
        Seconds(0.2f);
        Assert.True(altar_voice.GetSound("4").isPlaying());

        cliff_go.SetActive(true);
        Assert.True(walk_to.enabled);
        Seconds(6);
        Assert.True(cliff.GetComponent<SoundManager>().GetSound("1").isPlaying());
        Assert.Equal(1, cliff.floating_text.GetComponentsInChildren<Transform>().Length - 1);
        Assert.True(cliff.off_star.activeSelf);
        // After 7 more seconds the stars have switched; leaving the cliff's trigger and coming
        // back spawns no second text.
        Seconds(7);
        Assert.False(cliff.off_star.activeSelf);
        Assert.True(cliff.on_star.activeSelf);
        agent.Warp(Vector3.zero);
        Frames();
        agent.Warp(cliff_go.transform.position);
        Frames();
        Assert.Equal(1, cliff.floating_text.GetComponentsInChildren<Transform>().Length - 1);
    }
}
