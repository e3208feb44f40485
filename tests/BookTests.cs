/*
 * Tests the page turning of the book's panel managers, Abigail's respawn on turned panels and the
 * buttons that turn pages. The current manager is driven through turn_next_panel, turn_prev_panel
 * and turn_to_page, with a half-second page animation above panel 2 and an instant swap at or
 * below it. The two older managers are checked for a two-second turn from the tagged start panel.
 */
using UnityEngine;
using Xunit;

public class BookTests : Game
{
    [Fact]
    public void Turning_next_shows_the_next_panel_and_stops_at_the_last()
    {
        Abigail();
        Book();
        Frames();

        // With the default book, three turns end on panel 2: the third turn leaves current and
        // previous at 2 and 1, so turning past the last panel does nothing.
        panels.turn_next_panel();
        Assert.True(panels.panels[1].activeSelf);
        Assert.False(panels.panels[0].activeSelf);
        Assert.Equal(1, panels.current_panel);
        Assert.Equal(0, panels.previous_panel);

        panels.turn_next_panel();
        panels.turn_next_panel();
        Assert.Equal(2, panels.current_panel);
        Assert.Equal(1, panels.previous_panel);
        Assert.True(panels.panels[2].activeSelf);
        Assert.False(panels.panels[1].activeSelf);
    }

    [Fact]
    public void Turning_above_panel_2_plays_the_page_animation_for_half_a_second()
    {
        Abigail();
        Book(5);
        Frames();

        // While the turn runs, Abigail's scale has z 0 and neither the old nor the new panel is
        // shown; after 0.5 seconds panel 3 shows and z is back to 3.
        panels.turn_to_page(3);
        Assert.True(panels.book_animator.GetBool("Play_Animation"));
        Assert.True(panels.book_page_renderer.enabled);
        Assert.True(panels.page_turning);
        Assert.Equal(new Vector3(3, 4, 0), abigail.transform.localScale);
        Assert.False(panels.panels[0].activeSelf);
        Assert.False(panels.panels[3].activeSelf);

        Seconds(0.5f);
        Assert.True(panels.panels[3].activeSelf);
        Assert.False(panels.book_animator.GetBool("Play_Animation"));
        Assert.False(panels.book_page_renderer.enabled);
        Assert.False(panels.page_turning);
        Assert.Equal(new Vector3(3, 4, 3), abigail.transform.localScale);
    }

    [Fact]
    public void Turning_back_plays_Go_Back_and_a_cutscene_keeps_Abigails_scale()
    {
        Abigail();
        Book(5);
        Frames();
        panels.turn_to_page(4);
        Seconds(0.5f);
        // In a cutscene the turn leaves the scale set here untouched, both during the turn and
        // after it.
        state.in_cutscene = true;
        abigail.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);

        panels.turn_prev_panel();
        Assert.True(panels.book_animator.GetBool("Go_Back"));
        Assert.False(panels.book_animator.GetBool("Play_Animation"));
        Assert.Equal(new Vector3(0.01f, 0.01f, 0.01f), abigail.transform.localScale);
        Seconds(0.5f);
        Assert.True(panels.panels[3].activeSelf);
        Assert.False(panels.book_animator.GetBool("Go_Back"));
        Assert.Equal(new Vector3(0.01f, 0.01f, 0.01f), abigail.transform.localScale);

        // At panel 2 or below the panels swap at once, with no animation.
        panels.turn_to_page(2);
        Assert.True(panels.panels[2].activeSelf);
        Assert.False(panels.book_page_renderer.enabled);
        // A negative page is ignored, and the book stays on panel 2.
        panels.turn_to_page(-1);
        Assert.Equal(2, panels.current_panel);
    }

    [Theory]
    [InlineData(typeof(Panel_Manager_Old))]
    [InlineData(typeof(Panel_Manager_v2))]
    public void Older_managers_start_at_the_tagged_panel_and_show_the_next_after_two_seconds(System.Type type)
    {
        var animator = Obj("Book").AddComponent<Animator>();
        var system = Obj("Old_Panel_System", active: false);
        // dynamic lets one test body drive both managers through members they share by name; the
        // casts below give the asserts static types.
        dynamic manager = type == typeof(Panel_Manager_Old) ? system.AddComponent<Panel_Manager_Old>() : system.AddComponent<Panel_Manager_v2>();
        manager.book_animator = animator;
        for (int i = 0; i < 3; i++)
        {
            // Only panel 1 is tagged Panel and active, and the manager is expected to start there.
            var panel = Obj("Panel_" + i, i == 1 ? "Panel" : "Untagged", active: i == 1);
            panel.AddComponent<Panel>().panel_number = i;
            manager.panels.Add(panel);
        }
        system.SetActive(true);
        Frames();
        Assert.Equal(1, (int)manager.current_panel);

        // The current panel hides at once, the animation flag stays up until 2 seconds have
        // passed, and only then does panel 2 show; turning back takes the same 2 seconds.
        manager.turn_next_panel();
        Assert.False(((GameObject)manager.panels[1]).activeSelf);
        Seconds(1.9f);
        Assert.True(animator.GetBool("Play_Animation"));
        Assert.False(((GameObject)manager.panels[2]).activeSelf);
        Seconds(0.1f);
        Assert.True(((GameObject)manager.panels[2]).activeSelf);
        Assert.False(animator.GetBool("Play_Animation"));

        manager.turn_to_previous();
        Seconds(2);
        Assert.Equal(1, (int)manager.current_panel);
        Assert.True(((GameObject)manager.panels[1]).activeSelf);
        Assert.False(((GameObject)manager.panels[2]).activeSelf);
    }

    [Fact]
    public void Abigail_spawns_on_the_left_of_panel_0_then_where_Spawner_says()
    {
        // She is placed at (50, 0, 50), yet after one frame she stands at Left(0).
        Abigail(new Vector3(50, 0, 50));
        Book();
        Frames();
        Assert.Equal(Left(0), abigail.transform.position);

        panels.turn_next_panel();
        // Spawner puts her at once on the right of panel 1, with no path left to walk.
        spawner.Spawner(1, 0);
        Assert.Equal(Right(1), abigail.transform.position);
        Assert.Equal(0, agent.remainingDistance);
        Assert.Equal(Special(1), spawner.SpawnerLocation(2));
    }

    GameObject Button(string tag, int panel, Vector3 position, float buffer = 10)
    {
        // The button hangs under its panel's object; its tag picks Prev_Panel or Next_Panel, and
        // buffer is the distance Abigail must come within.
        var button = Target(tag, tag, position);
        button.transform.SetParent(panels.panels[panel].transform);
        if (tag == "Panel_Turner_Prev") button.AddComponent<Prev_Panel>().buffer = buffer;
        else button.AddComponent<Next_Panel>().buffer = buffer;
        return button;
    }

    [Fact]
    public void An_activated_button_turns_the_page_once_Abigail_is_within_its_buffer()
    {
        Abigail();
        Book();
        var next = Button("Panel_Turner_Next", 0, Right(0) + new Vector3(0, 0, 8)).GetComponent<Next_Panel>();
        Frames();

        // Activated while Abigail is outside the 10-unit buffer, the button waits; walking to
        // Right(0) brings her 8 units from it, inside the buffer, so the page turns and she
        // respawns on panel 1's left.
        next.Activate();
        Frames(5);
        Assert.Equal(0, panels.current_panel);

        agent.SetDestination(Right(0));
        Seconds(6);
        Assert.Equal(1, panels.current_panel);
        Assert.False(next.player_moved);
        Assert.Equal(Left(1), abigail.transform.position);
    }

    [Fact]
    public void Prev_buttons_Abby_Turns_Panel_and_the_underground_turn_pages_by_their_rules()
    {
        Abigail();
        Book();
        var next = Button("Panel_Turner_Next", 0, new Vector3(0, 0, 30), 5).GetComponent<Next_Panel>();
        var prev = Button("Panel_Turner_Prev", 1, Left(1));
        var abby = next.gameObject.AddComponent<Abby_Turns_Panel>();
        Frames();

        // Abby_Turns_Panel keeps activating its button while active; disabled, a one_time one
        // forgets that it was.
        abby.active = true;
        Frames(2);
        Assert.True(next.player_moved);
        abby.enabled = false;
        Assert.False(abby.active);
        // Cleared so that the next turn can only come from the underground trigger.
        next.player_moved = false;

        // The underground object in the trigger turns an activated page, however far Abigail is.
        var underground = Obj("underground", position: new Vector3(0, 0, 30));
        underground.AddComponent<BoxCollider>().isTrigger = true;
        Frames();
        Assert.Equal(0, panels.current_panel);
        next.Activate();
        Frames();
        Assert.Equal(1, panels.current_panel);
        Object.Destroy(underground);

        // Abigail, respawned on panel 1's left, is at the Prev button: it turns back and respawns
        // her on panel 0's right.
        Frames();
        prev.SendMessage("Activate");
        Frames();
        Assert.Equal(0, panels.current_panel);
        Assert.Equal(Right(0), abigail.transform.position);
    }
}
