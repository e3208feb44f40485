/*
 * Sets up small scenes of switch and effect components, moves Abigail's agent or the objects
 * themselves, steps frames or seconds, and asserts which named objects, lights, materials,
 * transforms and physics settings changed. Objects whose components must be configured first are
 * built inactive and activated afterwards. Frames is then called so start-up runs before any
 * check. Destruction is checked a frame later through Unity's null comparison.
 */
using UnityEngine;
using Xunit;

public class SwitchTests : Game
{
    /// <summary>
    /// Builds an object with a trigger BoxCollider, so things moving into it raise trigger events
    /// for whatever component is added to it.
    /// </summary>
    static GameObject Trigger(string name, Vector3 position)
    {
        var go = Obj(name, position: position);
        go.AddComponent<BoxCollider>().isTrigger = true;
        return go;
    }

    [Fact]
    public void Entries_moves_and_arrivals_show_what_they_name()
    {
        // Abigail starts at z -50, away from every trigger until she is warped.
        Abigail(new Vector3(0, 0, -50));
        Music("TAB_SOUNDFX");
        var enter = Trigger("Enter", Vector3.zero).AddComponent<Enter_Collider_Enable_Object>();
        enter.to_enable.Add(Obj("Shown_On_Entry", active: false));
        var moved = Obj("Moved_Thing", position: new Vector3(20, 0, 0), active: false).AddComponent<Move_Object_Enable_Object>();
        moved.to_enable.Add(Obj("Shown_On_Move", active: false));
        moved.stay_enabled = false;
        moved.gameObject.SetActive(true);
        var near = Obj("Near_Thing", position: new Vector3(-20, 0, 0)).AddComponent<Move_to_Object_Enable_Object>();
        near.abigail = agent;
        near.to_enable.Add(Obj("Shown_When_Near", active: false));
        var under = Trigger("Under_Tab", new Vector3(40, 0, 0)).AddComponent<Under_Tab_Appear>();
        under.tabs = new[] { Obj("Under_Tab_1", active: false), Obj("Under_Tab_2", active: false) };
        var underground = Obj("underground", position: new Vector3(40, 0, -20));
        underground.AddComponent<BoxCollider>();
        var appear = Obj("Tab_Appear", active: false).AddComponent<Tab_Appear>();
        appear.tab_object = Obj("Appearing_Tab", active: false);
        appear.destination_object = Obj("Tab_Spot", position: new Vector3(0, 0, 60));
        appear.one_use = true;
        appear.gameObject.SetActive(true);
        var enemy = Obj("Last_Enemy", "Enemy", position: new Vector3(0, 50, 0));
        Obj("Passer").AddComponent<BoxCollider>();
        Frames();

        agent.Warp(Vector3.zero);
        Frames();
        Assert.True(enter.to_enable[0].activeSelf);
        // From x 20, a move of 1 unit is expected to leave the list hidden, while a move of 3
        // shows it. With stay_enabled false, hiding the shown object again is not undone on the
        // next frame.
        moved.transform.position = new Vector3(21, 0, 0);
        Frames();
        Assert.False(moved.to_enable[0].activeSelf);
        moved.transform.position = new Vector3(23, 0, 0);
        Frames();
        Assert.True(moved.to_enable[0].activeSelf);
        moved.to_enable[0].SetActive(false);
        Frames();
        Assert.False(moved.to_enable[0].activeSelf);
        // Warping to x -21 puts Abigail 1 unit from Near_Thing, close enough to show its object.
        agent.Warp(new Vector3(-21, 0, 0));
        Frames();
        Assert.True(near.to_enable[0].activeSelf);
        // Moving the collider named underground into the Under_Tab trigger is expected to show
        // both entries of tabs.
        underground.transform.position = new Vector3(40, 0, 0);
        Frames();
        Assert.True(under.tabs[0].activeSelf && under.tabs[1].activeSelf);

        // Abigail stands 2 units from Tab_Spot, but the tab stays hidden while an object tagged
        // Enemy exists. Object.Destroy takes effect at the end of the frame, so frames run before
        // checking the tab, its sound and the removal of the one_use component.
        agent.Warp(new Vector3(0, 0, 58));
        Frames(3);
        Assert.False(appear.tab_object.activeSelf);
        Object.Destroy(enemy);
        Frames(3);
        Assert.True(appear.tab_object.activeSelf);
        Assert.True(Playing("TAB_SOUNDFX"));
        Assert.Null(appear.GetComponent<Tab_Appear>());
    }

    [Fact]
    public void Enables_disables_and_particle_ends_switch_what_they_name()
    {
        Abigail();
        var toggle = Obj("Toggle", active: false);
        var on_enable = toggle.AddComponent<On_Enable_Toggle>();
        on_enable.to_enable.Add(Obj("Shown_On_Enable", active: false));
        on_enable.to_disable.Add(Obj("Hidden_On_Enable"));
        toggle.AddComponent<On_Enable_Change_Act>().abigail_state = state;
        toggle.GetComponent<On_Enable_Change_Act>().change_act_to = 1;
        var light = Obj("Lamp").AddComponent<Light>();
        toggle.AddComponent<Lighting_toggle>().lights = new[] { light.gameObject };
        var start = new Vector3(5, 0, 0);
        toggle.transform.position = start;
        toggle.AddComponent<Reset_Position_On_Enable>();
        var gone = Obj("Gone_When_Hidden");
        gone.AddComponent<Destroy_On_Disable>();
        var gone_too = Obj("Also_Gone_When_Hidden");
        gone_too.AddComponent<On_Disable_Destroy>();
        var burst = Obj("Burst", active: false);
        burst.AddComponent<ParticleSystem>().duration = 1;
        var after = burst.AddComponent<Disable_This_After_Play>();
        after.enable_object = Obj("Hidden_After_Burst");
        after.insurance_policy = Obj("Shown_After_Burst", active: false);
        var page = Obj("Page", active: false);
        page.AddComponent<MeshRenderer>();
        var page_ps = page.AddComponent<Turn_Off_PS_If_Inactive>();
        page_ps.first_PS = Obj("Page_PS_1");
        page_ps.second_PS = Obj("Page_PS_2");
        page.SetActive(true);
        var hide = Obj("Hide_Abigail", active: false).AddComponent<Disable_Abigail>();
        hide.Abigail = abigail;
        Frames();

        // SetActive(true) runs OnEnable at once, so the toggles, act change and light are checked
        // without stepping a frame.
        toggle.SetActive(true);
        Assert.True(on_enable.to_enable[0].activeSelf);
        Assert.False(on_enable.to_disable[0].activeSelf);
        Assert.Equal(1, state.get_act());
        Assert.False(light.enabled);
        Frames();
        // Disabling the object turns the light back on. Re-enabling it is expected to return it to
        // start, (5, 0, 0).
        toggle.transform.position = new Vector3(9, 9, 9);
        toggle.SetActive(false);
        Assert.True(light.enabled);
        toggle.SetActive(true);
        Assert.Equal(start, toggle.transform.position);

        // Destroy waits for the frame end, hence the Frames call. Destroyed objects then compare
        // equal to null through Unity's overloaded ==.
        gone.SetActive(false);
        gone_too.SetActive(false);
        Frames();
        Assert.True(gone == null && gone_too == null);

        // The burst's duration is 1, so 1.1 seconds lets it end. By then enable_object is expected
        // hidden and insurance_policy shown.
        burst.SetActive(true);
        Seconds(1.1f);
        Assert.False(after.enable_object.activeSelf);
        Assert.True(after.insurance_policy.activeSelf);

        Frames();
        Assert.True(page_ps.first_PS.activeSelf);
        // Page_PS_1 stays on while the page renders. Turning the page's MeshRenderer off is
        // expected to switch both particle objects off.
        page.GetComponent<MeshRenderer>().enabled = false;
        Frames();
        Assert.False(page_ps.first_PS.activeSelf || page_ps.second_PS.activeSelf);

        hide.gameObject.SetActive(true);
        Frames();
        Assert.False(abigail.activeSelf);
        // Reactivating Abigail is undone by the next frame, so she is kept hidden, not just hidden
        // once.
        abigail.SetActive(true);
        Frames();
        Assert.False(abigail.activeSelf);
    }

    [Fact]
    public void Shader_values_and_colours_follow_time_and_the_mouse()
    {
        var speech = new Material(Shader.Find("Rim")) { name = "Speech" };
        var paper = new Material(Shader.Find("Rim")) { name = "Paper" };
        var go = Obj("Effects", active: false);
        go.AddComponent<Vary_Speech_1>().speech1 = speech;
        go.AddComponent<Vary_Paper_Meteor>().speech1 = paper;
        go.AddComponent<MeshRenderer>();
        go.AddComponent<TFHC_Shader_Samples.highlightAnimated>();
        var sub_text = go.AddComponent<TextMesh>();
        go.AddComponent<Sub_Text_Color_Lerp>();
        go.SetActive(true);
        Seconds(1);

        // Between 1 and 1.25 seconds the expected values move at fixed rates. Speech red falls
        // 0.25 (1 per second), paper red rises 0.125 (0.5 per second), and the text alpha falls
        // from 1 to 0.75.
        Assert.Equal(new Color(0.5f, 0.5f, 0, 0), speech.GetColor("_RimColor"));
        Assert.Equal(0.5f, paper.GetColor("_RimColor").r, 3);
        Assert.Equal(0, paper.GetColor("_RimColor").g);
        Assert.Equal(1, sub_text.color.a, 3);
        Seconds(0.25f);
        Assert.Equal(0.25f, speech.GetColor("_RimColor").r, 3);
        Assert.Equal(0.625f, paper.GetColor("_RimColor").r, 3);
        Assert.Equal(0.75f, sub_text.color.a, 3);

        var highlight = go.GetComponent<MeshRenderer>().material;
        // _Highlighted is expected to be 1 while the mouse is over the object and 0 once it
        // leaves.
        Engine.SetMouse(go, false);
        Frames();
        Assert.Equal(1, highlight.GetFloat("_Highlighted"));
        Engine.SetMouse(null, false);
        Frames();
        Assert.Equal(0, highlight.GetFloat("_Highlighted"));
    }

    [Fact]
    public void Levitation_snapping_gravity_barriers_and_veggies_do_as_named()
    {
        var rock = Obj("Floating_Rock", position: new Vector3(0, 1, 0), active: false);
        var levitate = rock.AddComponent<Levitate>();
        levitate.float_range = 2;
        levitate.speed = 4;
        var piece = Obj("Puzzle_Piece", position: new Vector3(10, 0, 0), active: false);
        piece.AddComponent<Rigidbody>();
        var snap = piece.AddComponent<Puzzle_Rotatation>();
        snap.target_piece = Obj("Piece_Target", position: new Vector3(10, 0, 3)).transform;
        snap.match_offset = 1;
        snap.target_piece.rotation = Quaternion.Euler(0, 40, 0);
        var sparks = Obj("Sparks", active: false);
        sparks.AddComponent<ParticleSystem>();
        sparks.AddComponent<Find_Particle_Barrier>();
        var barrier = Obj("Barrier", "Particle_Barrier");
        Obj("World").AddComponent<Gravity>();
        var veggies = Obj("Garden", active: false).AddComponent<add_vege_tremble>();
        Obj("Carrot", "Tenuous_Veggies");
        Obj("Turnip", "Tenuous_Veggies", active: false);
        foreach (var go in new[] { rock, piece, sparks, veggies.gameObject }) go.SetActive(true);
        Frames();

        // After one frame, Physics.gravity is expected to be (0, -250, 0). The sparks' first
        // collision plane should be the object tagged Particle_Barrier. target_veggies should hold
        // both Tenuous_Veggies objects in creation order, the inactive Turnip included.
        Assert.Equal(new Vector3(0, -250, 0), Physics.gravity);
        Assert.Same(barrier.transform, sparks.GetComponent<ParticleSystem>().collision.GetPlane(0));
        Assert.Equal(new[] { "Carrot", "Turnip" }, veggies.target_veggies.ConvertAll(v => v.name));

        // Rising at speed 4 from y 1, the rock is at 2 after 0.25 seconds. It reaches 3, start
        // plus float_range, at 0.5 seconds and is back at 1 after a full second.
        Seconds(0.25f);
        Assert.Equal(2, rock.transform.position.y, 1);
        Seconds(0.25f);
        Assert.Equal(3, rock.transform.position.y, 2);
        Seconds(0.5f);
        Assert.Equal(1, rock.transform.position.y, 1);

        // At 3 units from its target, beyond match_offset 1, the piece stays put. Moved to 0.5
        // units away, it snaps to the target position and loses gravity. It then turns from 30
        // toward the target's 40 degrees, reaching 31 after one frame, and matches fully within 6
        // seconds.
        Assert.Equal(new Vector3(10, 0, 0), piece.transform.position);
        piece.transform.rotation = Quaternion.Euler(0, 30, 0);
        piece.transform.position = new Vector3(10, 0, 2.5f);
        Frames();
        Assert.Equal(new Vector3(10, 0, 3), piece.transform.position);
        Assert.False(piece.GetComponent<Rigidbody>().useGravity);
        Frames();
        Assert.Equal(31, piece.transform.eulerAngles.y, 3);
        Seconds(6);
        Assert.Equal(snap.target_piece.rotation, piece.transform.rotation);
        Assert.Equal(new Vector3(10, 0, 3), piece.transform.position);
    }
}
