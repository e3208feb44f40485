/*
 * Drives the ending scripts: the meteor touch sequence, the portal, autorun and sky-meteor
 * triggers, and the credits with their scene reload. Each test builds its objects inactive, wires
 * the fields, activates them, then advances time. Assertions are placed just before and just after
 * each expected moment, which pins every delay to a narrow window.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EndingTests : Game
{
    [Fact]
    public void A_hand_on_the_meteor_after_the_end_of_world_runs_the_timed_ending()
    {
        Abigail();
        Book();
        Music("METEOR_SOUNDFX", "PILLARFALL_SOUNDFX");
        Hands();
        // The meteor is at z = 30, the same point as the hand made below, so activating the hand
        // puts it inside the trigger.
        var meteor = Obj("Meteor_Stone", position: new Vector3(0, 0, 30), active: false).AddComponent<Meteor_Touch>();
        meteor.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        meteor.puzzle_manager = Obj("Puzzle").AddComponent<Single_Puzzle_Manager>();
        meteor.puzzle_manager.enabled = false;
        meteor.altar_animator = Obj("Altar").AddComponent<Animator>();
        meteor.meteor_animator = Obj("Meteor").AddComponent<Animator>();
        meteor.to_next_page = Obj("To_Next_Page", active: false);
        meteor.off_star = Obj("Off_Star").AddComponent<Enable_For_Autorun>();
        meteor.off_star.enabled = false;
        meteor.enable_star = Obj("Portal", active: false).AddComponent<Enable_Portal_On_Death>();
        meteor.abby_next_panel_script = Obj("Abby_Turns").AddComponent<Abby_Turns_Panel>();
        meteor.abby_next_panel_script.enabled = false;
        meteor.abigail_state = state;
        meteor.check_select = Obj("Touch_To_Play");
        meteor.end_world_script = Obj("End_Of_World").AddComponent<End_Of_World>();
        meteor.to_disable.Add(Obj("Altar_Glow"));
        meteor.to_enable.Add(Obj("Ending", active: false));
        meteor.to_disable_after_touch.Add(Obj("Meteor_Rock"));
        var marble = Obj("Rune_Marble", position: new Vector3(5, 0, 5));
        marble.AddComponent<Rotate_Object>();
        marble.AddComponent<Levitate>();
        meteor.marbles.Add(marble);
        var end = meteor.end_world_script;
        for (int i = 0; i < 4; i++) end.end_of_world_ps.Add(Obj("End_PS_" + i, active: false));
        meteor.gameObject.SetActive(true);
        Frames();
        var hand = Obj("Hand_Touch", "Hand", position: new Vector3(0, 0, 30), active: false);
        hand.AddComponent<SphereCollider>();

        // A touch before the end of the world leaves the state at 0, so the touch is ignored.
        hand.SetActive(true);
        Frames();
        Assert.Equal(0, state.get_state());
        hand.SetActive(false);

        // StartEndOfWorld shows only the first of the four particle objects. NextEndOfWorld plus
        // ten frames is expected to reach the fourth and grow the third to 1.25 on x.
        end.StartEndOfWorld();
        Assert.True(end.end_of_world_ps[0].activeSelf);
        Assert.False(end.end_of_world_ps[1].activeSelf);
        end.NextEndOfWorld();
        Frames(10);
        Assert.True(end.end_of_world_ps[3].activeSelf);
        Assert.Equal(1.25f, end.end_of_world_ps[2].transform.localScale.x, 3);
        // Both the finished animation and the solved puzzle are in place before the second touch.
        end.AnimationComplete();
        meteor.puzzle_manager.puzzle_solved = true;
        Seconds(1);

        // The second touch moves the state to 8.
        hand.SetActive(true);
        Frames();
        Assert.Equal(8, state.get_state());
        Seconds(1);
        Assert.True(meteor.meteor_touched && meteor.off_star.enabled);
        Assert.False(meteor.check_select.activeSelf || meteor.to_disable[0].activeSelf);
        Assert.False(marble.GetComponent<Rotate_Object>().enabled || marble.GetComponent<Levitate>().enabled);
        // With its rotation and levitation stopped, the marble stays at its starting point.
        Assert.Equal(new Vector3(5, 0, 5), marble.transform.position);
        Assert.True(meteor.altar_animator.GetBool("Meteor_Touched"));
        Assert.True(Playing("PILLARFALL_SOUNDFX"));
        Seconds(1);
        Assert.True(meteor.wait_after_touch && meteor.meteor_animator.GetBool("Altar_Destroyed"));
        // Counted from the touch, the next-page object is still hidden at 8.9 s and shown at 9.0
        // s.
        Seconds(6.9f);
        Assert.False(meteor.to_next_page.activeSelf);
        Seconds(0.1f);
        Assert.True(meteor.to_next_page.activeSelf && meteor.abby_next_panel_script.enabled);
        Assert.True(meteor.meteor_animator.GetBool("Final_Sequence"));
        Assert.True(Playing("METEOR_SOUNDFX"));
        // The meteor sound plays when the page object appears and has stopped 9.5 s later.
        Seconds(9.5f);
        Assert.False(Playing("METEOR_SOUNDFX"));
        Assert.True(meteor.to_enable[0].activeSelf);
        Assert.False(meteor.to_disable_after_touch[0].activeSelf);
    }

    [Fact]
    public void The_portal_autorun_and_sky_meteor_wait_for_their_moments()
    {
        Abigail();
        Book();
        Hands();
        var portal = Obj("Portal", active: false);
        // The particle system's 2 s duration matches the window checked below: the next panel
        // appears between 1.9 s and 2.1 s.
        portal.AddComponent<ParticleSystem>().duration = 2;
        var enable_portal = portal.AddComponent<Enable_Portal_On_Death>();
        enable_portal.next_panel = Obj("Next_Panel_Portal", active: false);
        var autorun = Obj("Autorun", position: new Vector3(0, 0, 30), active: false).AddComponent<Enable_For_Autorun>();
        autorun.object_to_enable = Obj("Autorun_Target", active: false);
        var sky = Obj("Sky_Trigger", position: new Vector3(0, 0, -30)).AddComponent<Activate_SkyMeteor>();
        sky.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        sky.sky_meteor = Obj("Sky_Meteor", active: false);
        autorun.gameObject.SetActive(true);
        Frames();

        portal.SetActive(true);
        Seconds(1.9f);
        Assert.False(enable_portal.next_panel.activeSelf);
        Seconds(0.2f);
        Assert.True(enable_portal.next_panel.activeSelf);

        agent.Warp(new Vector3(0, 0, 10));
        Frames();
        // Clearing only the left hand's flag keeps the autorun object active. Once the right
        // hand's flag is cleared too, the target is enabled and the autorun object deactivates
        // itself.
        left.sister_can_move = false;
        Frames();
        Assert.True(autorun.gameObject.activeSelf);
        right.sister_can_move = false;
        Frames();
        Assert.True(autorun.object_to_enable.activeSelf);
        Assert.False(autorun.gameObject.activeSelf);

        // Abigail is warped onto the sky trigger at z = -30.
        agent.Warp(new Vector3(0, 0, -30));
        Frames();
        Assert.True(sky.sky_meteor.activeSelf);
    }

    [Fact]
    public void The_credits_roll_one_by_one_and_the_scene_starts_again()
    {
        Credits_Controller credits = null;
        // The callback rebuilds the scene on every load of "Credits" and reassigns the captured
        // credits variable. The first instance is kept in first so the reload can be detected.
        Engine.RegisterScene("Credits", () =>
        {
            credits = Obj("Credits", active: false).AddComponent<Credits_Controller>();
            Sounds(credits.gameObject, "1", "2");
            credits.start_transform = Obj("Credit_Start").transform;
            credits.first_PS = Obj("Credits_PS_1").AddComponent<ParticleSystem>();
            credits.second_PS = Obj("Credits_PS_2").AddComponent<ParticleSystem>();
            credits.first_PS.playOnAwake = credits.second_PS.playOnAwake = false;
            credits.credits_array = new[] { Obj("Credit_0", active: false), Obj("Credit_1", active: false) };
            credits.gameObject.SetActive(true);
        });
        SceneManager.LoadScene("Credits");
        Frames();
        var first = credits;
        var voice = first.GetComponent<SoundManager>();

        // The first credit and voice "1" start between 2.9 s and 3.1 s.
        Seconds(2.9f);
        Assert.False(first.credits_array[0].activeSelf);
        Seconds(0.2f);
        Assert.True(voice.GetSound("1").isPlaying());
        Assert.True(first.credits_array[0].activeSelf);
        Assert.False(first.credits_array[1].activeSelf);
        // Raising the shown credit to y = 5 is expected to bring up the next credit and voice "2"
        // within one frame.
        first.credits_array[0].transform.position = new Vector3(0, 5, 0);
        Frames();
        Assert.True(voice.GetSound("2").isPlaying());
        Assert.True(first.credits_array[1].activeSelf);

        first.credits_array[1].transform.position = new Vector3(0, 5, 0);
        Frames();
        // About 8 s after the last credit is raised, both particle systems start. 2 s later the
        // scene has reloaded: first compares equal to null as a destroyed object, and the new
        // instance starts with its credits hidden.
        Seconds(7.9f);
        Assert.False(first.first_PS.isPlaying);
        Seconds(0.1f);
        Assert.True(first.first_PS.isPlaying && first.second_PS.isPlaying);
        Seconds(2);
        Assert.True(first == null);
        Assert.NotSame(first, credits);
        Assert.False(credits.credits_array[0].activeSelf);
    }
}
