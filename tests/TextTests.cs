/*
 * Checks the floating text that shows numbered lines with their voice clips, and the book pages
 * that are revealed after a line or that Abigail reads to send one. It also checks the triggers
 * that start lines, show objects or change wall text. FloatingText builds a controller with the
 * given number of lines, whose shown clone is read back through Showing. Page wires a
 * Book_Text_Controller to that controller. Timings are checked on both sides of the expected
 * moment, such as 2.9 and 3.0 seconds.
 */
using UnityEngine;
using Xunit;

public class TextTests : Game
{
    /// <summary>
    /// A book page counts as revealed only when both its MeshRenderer and its BoxCollider are
    /// enabled.
    /// </summary>
    static bool Revealed(GameObject page) => page.GetComponent<MeshRenderer>().enabled && page.GetComponent<BoxCollider>().enabled;

    [Fact]
    public void A_spoken_line_shows_under_the_controller_and_its_book_text_follows_it()
    {
        var text = FloatingText(3);
        var voice = text.GetComponent<SoundManager>();
        Frames();

        text.Show_Text_Number(0);
        Assert.Equal("Line_0(Clone)", Showing(text));
        Assert.True(text.text_background.activeSelf);
        Assert.True(voice.GetSound("0").isPlaying());

        // Showing the next line stops the previous clip, and book page 0 is revealed about a
        // second later.
        text.Show_Text_Number(1);
        Frames();
        Assert.Equal("Line_1(Clone)", Showing(text));
        Assert.False(voice.GetSound("0").isPlaying());
        Assert.True(voice.GetSound("1").isPlaying());
        Assert.False(Revealed(text.book_texts[0]));
        Seconds(1);
        Assert.True(Revealed(text.book_texts[0]));

        // After Hide_Current_Text(2), the line and background are cleared, and book page 1 is
        // revealed between 2.9 and 3.0 seconds later.
        text.Hide_Current_Text(2);
        Frames();
        Assert.Equal("", Showing(text));
        Assert.False(text.text_background.activeSelf);
        Seconds(2.9f);
        Assert.False(Revealed(text.book_texts[1]));
        Seconds(0.1f);
        Assert.True(Revealed(text.book_texts[1]));
    }

    [Fact]
    public void In_order_lines_follow_their_count_and_Play_11_Dialog_waits_its_delay()
    {
        var text = FloatingText(3);
        text.show_in_order = true;
        var dialog = Obj("Dialog_11", active: false).AddComponent<Play_11_Dialog>();
        dialog.floating_text = text;
        dialog.dialogue_delay = 2;
        dialog.gameObject.SetActive(true);
        Frames();

        // dialogue_delay 2 holds the first line back until between 1.9 and 2.0 seconds.
        Seconds(1.9f);
        Assert.Equal("", Showing(text));
        Seconds(0.1f);
        Assert.Equal("Line_0(Clone)", Showing(text));
        text.Show_Text_Number(0);
        Frames();
        Assert.Equal("Line_1(Clone)", Showing(text));
        Assert.True(text.GetComponent<SoundManager>().GetSound("1").isPlaying());
        // Line_1 stays up with its background at 5.5 seconds, and its book page is revealed
        // between 5.5 and 6.0.
        Seconds(4.9f);
        Assert.False(Revealed(text.book_texts[1]));
        Seconds(0.6f);
        Assert.Equal("Line_1(Clone)", Showing(text));
        Assert.True(text.text_background.activeSelf);
        Seconds(0.5f);
        Assert.True(Revealed(text.book_texts[1]));
    }

    [Fact]
    public void Tab_ends_start_the_fence_lines_and_the_next_tab_once()
    {
        var text = FloatingText(2);
        var fence_tab = Tab("Fence_Tab", new Vector3(20, 0, 0));
        fence_tab.gameObject.AddComponent<Fence_Tab_Controller>().floating_text = text;
        var moon_tab = Tab("Moon_Tab", new Vector3(40, 0, 0));
        var next = moon_tab.gameObject.AddComponent<Activate_Next_Tab>();
        next.floating_text = FloatingText(1, new Vector3(0, 50, 0));
        next.front_moon_object = Obj("Front_Moon").AddComponent<SpriteRenderer>();
        next.back_moon_object = Obj("Back_Moon").AddComponent<SpriteRenderer>();
        next.front_moon_object.enabled = next.back_moon_object.enabled = false;
        next.tab_collider = Obj("Next_Tab").AddComponent<BoxCollider>();
        next.tab_collider.enabled = false;
        fence_tab.gameObject.SetActive(true);
        moon_tab.gameObject.SetActive(true);
        Frames();

        Pull(fence_tab, 2);
        Assert.Equal("Line_0(Clone)", Showing(text));
        // Five seconds after the fence line starts, the next line is showing.
        Seconds(5);
        Assert.Equal("Line_1(Clone)", Showing(text));

        Pull(moon_tab, 2);
        Assert.True(next.front_moon_object.enabled && next.back_moon_object.enabled && next.tab_collider.enabled);
        Assert.Equal("Line_0(Clone)", Showing(next.floating_text));
        next.front_moon_object.enabled = false;
        Frames(2);
        Assert.False(next.front_moon_object.enabled);
    }

    /// <summary>
    /// All fields are set while the page is inactive, and it is activated last, so the controller's
    /// start-up sees the wired text, effect prefab and child sparkle.
    /// </summary>
    Book_Text_Controller Page(Floating_Text_Controller text, int number, Vector3 position)
    {
        var page = Obj("Page_" + number, position: position, active: false);
        page.AddComponent<MeshRenderer>();
        page.AddComponent<MeshCollider>();
        page.AddComponent<BoxCollider>().isTrigger = true;
        var controller = page.AddComponent<Book_Text_Controller>();
        controller.floating_text = text.gameObject;
        controller.text_background = text.text_background;
        controller.my_number = number;
        controller.lock_wait_time = 3;
        controller.effect_object = Obj("Effect");
        controller.effect_object.AddComponent<Text_Effect_Controller>();
        Engine.MakePrefab(controller.effect_object);
        controller.particles.Add(Obj("Page_Sparkle", parent: page.transform));
        page.SetActive(true);
        return controller;
    }

    [Fact]
    public void Abigail_reading_a_page_sends_its_text_to_the_floating_text()
    {
        Abigail(new Vector3(0, 0, -30));
        var text = FloatingText(2);
        var page = Page(text, 1, new Vector3(15, 0, 0));
        Frames();

        // Reaching the page hides its renderer, both colliders and sparkle. It also spawns an
        // effect as a child, which moves below x 15 within ten frames.
        agent.Warp(page.transform.position);
        Frames();
        Assert.False(page.GetComponent<MeshRenderer>().enabled);
        Assert.False(page.GetComponent<BoxCollider>().enabled || page.GetComponent<MeshCollider>().enabled);
        Assert.False(page.particles[0].activeSelf);
        var effect = page.GetComponentsInChildren<Text_Effect_Controller>()[0].transform;
        Frames(10);
        Assert.True(effect.position.x < 15);
        // About 0.35 seconds on, the effect is destroyed and Line_1 is shown. With lock_wait_time
        // 3, check_activation stays false until 2.5 more seconds have passed.
        Seconds(0.35f);
        Assert.Equal("Line_1(Clone)", Showing(text));
        Assert.True(effect == null);
        Assert.False(page.check_activation());
        Seconds(2.5f);
        Assert.True(page.check_activation());
    }

    [Fact]
    public void Reading_every_page_wall_texts_and_the_panel_ball_follow_Abigail()
    {
        Abigail(new Vector3(0, 0, -30));
        Music("TAB_SOUNDFX");
        var text = FloatingText(3);
        var pages = new[] { Page(text, 1, new Vector3(15, 0, 0)), Page(text, 2, new Vector3(15, 0, 20)) };
        var read_all = Obj("Read_All", active: false).AddComponent<Read_All_Enable_Object>();
        read_all.to_check.AddRange(pages);
        read_all.to_enable.Add(Obj("Tab", active: false));
        read_all.to_disable.Add(Obj("Blocker"));
        read_all.play_tab = true;
        read_all.gameObject.SetActive(true);
        var wall = Obj("Wall_Text").AddComponent<UnityEngine.UI.Text>();
        var words = Obj("Words", position: new Vector3(-20, 0, 0));
        words.AddComponent<TextMesh>().text = "Once upon a time";
        words.AddComponent<BoxCollider>().isTrigger = true;
        words.AddComponent<Activate_Book_Text>().wall_text = wall;
        var ball_trigger = Obj("Ball_Trigger", position: new Vector3(-40, 0, 0));
        ball_trigger.AddComponent<BoxCollider>().isTrigger = true;
        // The chained assignment's value is the new GameObject, so ball is Next_Panel_Ball itself,
        // not the component.
        var ball = ball_trigger.AddComponent<Ch_0_2_BookText>().next_panel_ball = Obj("Next_Panel_Ball", active: false);
        Frames();

        // Read_All acts only once every page in to_check is read. After the first page nothing is
        // shown; after the second, the tab is shown, the blocker hidden and TAB_SOUNDFX played.
        // StopSound with false stops it within a frame.
        agent.Warp(pages[0].transform.position);
        Seconds(3);
        Assert.False(read_all.to_enable[0].activeSelf);
        agent.Warp(pages[1].transform.position);
        Seconds(3.1f);
        Assert.True(read_all.to_enable[0].activeSelf);
        Assert.False(read_all.to_disable[0].activeSelf);
        Assert.True(Playing("TAB_SOUNDFX"));
        sound.StopSound("TAB_SOUNDFX", false);
        Frames();
        Assert.False(Playing("TAB_SOUNDFX"));

        // Entering Words copies its TextMesh text to the wall text. Entering the ball trigger
        // clears it and shows Next_Panel_Ball.
        agent.Warp(words.transform.position);
        Frames();
        Assert.Equal("Once upon a time", wall.text);
        agent.Warp(ball_trigger.transform.position);
        Frames();
        Assert.Equal("", wall.text);
        Assert.True(ball.activeSelf);
    }
}
