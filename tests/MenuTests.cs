/*
 * Tests the menu scripts from end to end through the Game base class. Each scene object is built
 * inactive, its fields are wired, and then it is activated, so its Unity startup callbacks find
 * the wiring already in place. Each step sends "Hover" or "Activate" with SendMessage, advances
 * frames or seconds, and then asserts on text, transforms, active flags, the book panel, audio or
 * Engine.QuitRequested. The three tests cover the main menu, the options page with its volume
 * buttons and close button, and the pause wand with its planks, which are told apart by the
 * material passed with "Activate".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void The_main_menu_hovers_opens_options_plays_and_quits()
    {
        Abigail(new Vector3(0, 0, 50));
        Book();
        // Menu_Text is activated only after both Text and Menu_Default are attached, so
        // Menu_Default's Awake and OnEnable run with the Text already present; two frames later
        // the text is expected to start with "Main Menu".
        var menu = Obj("Menu_Text", active: false);
        var text = menu.AddComponent<Text>();
        var main = menu.AddComponent<Menu_Default>();
        menu.SetActive(true);
        var side = Obj("Right_Side").AddComponent<MeshRenderer>();
        // The exit hover must assign this exact instance, since the check below uses Assert.Same
        // and not a name comparison.
        var red = new Material(Shader.Find("Lit")) { name = "Red" };
        var credits = Obj("Credits").AddComponent<Menu_Credits>();
        credits.menu_text = text;
        credits.menu_script = main;
        var exit = Obj("Exit").AddComponent<Menu_Exit>();
        exit.right_side_object = side.gameObject;
        exit.right_side_renderer = side;
        exit.right_side_mat = red;
        var options = Obj("Options").AddComponent<Menu_Options>();
        options.options_page = Obj("Options_Page", active: false);
        var play = Obj("Play").AddComponent<Menu_PlayGame>();
        play.options_page = options.options_page;
        play.pause_wand = Obj("Pause_Wand", active: false).AddComponent<Pause_Wand>();
        // The floating title starts at y = 5, and Levitate is added while the object is inactive
        // and left disabled; only the Hover loop further down is expected to lift it.
        var levitated = Obj("Floating_Title", position: new Vector3(0, 5, 0), active: false);
        levitated.AddComponent<Levitate>().enabled = false;
        levitated.SetActive(true);
        var hover = Obj("Title_Hover").AddComponent<Menu_Hover>();
        hover.is_active = true;
        hover.object_to_levitate = levitated;
        Frames(2);
        Assert.StartsWith("Main Menu", text.text);

        // Hover lasts a single frame: one frame after the credits hover the text starts with
        // "Credits", and one frame later, with no further Hover, it is back to "Main Menu".
        credits.SendMessage("Hover");
        Frames();
        Assert.StartsWith("Credits", text.text);
        Frames();
        Assert.StartsWith("Main Menu", text.text);

        // No frame is advanced here, so the scale of (1.5, 1, 0.7) and the red material must
        // already be applied by the time SendMessage returns.
        exit.SendMessage("Hover");
        Assert.Equal(new Vector3(1.5f, 1f, 0.7f), side.transform.localScale);
        Assert.Same(red, side.sharedMaterial);
        options.SendMessage("Activate");
        Assert.True(options.options_page.activeSelf);
        // Play is expected to do four things at once: turn the book to panel 1, place Abigail at
        // Left(1), close the options page opened just above, and show the pause wand.
        play.SendMessage("Activate");
        Assert.Equal(1, panels.current_panel);
        Assert.Equal(Left(1), abigail.transform.position);
        Assert.False(options.options_page.activeSelf);
        Assert.True(play.pause_wand.gameObject.activeSelf);

        // Thirty hovers, one per frame, must lift the title above y = 5.2 from its start at 5;
        // once hovering stops, 0.1 s is enough for it to return exactly to (0, 5, 0).
        for (int i = 0; i < 30; i++)
        {
            hover.Hover();
            Frames();
        }
        Assert.True(levitated.transform.position.y > 5.2f);
        Seconds(0.1f);
        Assert.Equal(new Vector3(0, 5, 0), levitated.transform.position);

        // Checking false first means the true that follows can only come from the exit's Activate.
        Assert.False(Engine.QuitRequested);
        exit.SendMessage("Activate");
        Assert.True(Engine.QuitRequested);
        Engine.Reset();
        // Book_End's Activate is expected to request a quit as well, checked after Engine.Reset.
        Obj("Book_End").AddComponent<Book_End>().SendMessage("Activate");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void Options_step_the_volume_within_bounds_and_closing_shows_the_pause_wand_off_panel_1()
    {
        Abigail();
        Book();
        var page = Obj("Options_Page");
        var up = Obj("Volume_Up", parent: page.transform).AddComponent<Options_Volume_Up>();
        var down = Obj("Volume_Down", parent: page.transform).AddComponent<Options_Volume_Down>();
        // The number object stays inactive until its TextMesh exists, so Options_Volume_Num can
        // find the TextMesh when it starts.
        var number = Obj("Volume_Number", parent: page.transform, active: false);
        var digits = number.AddComponent<TextMesh>();
        number.AddComponent<Options_Volume_Num>();
        number.SetActive(true);
        var close = Obj("Close", parent: page.transform).AddComponent<Options_Close>();
        close.pause_object = Obj("Pause_Wand", active: false);
        Frames();

        // One step up shows "1.00" and two steps down show "0.90", so each step is 0.05 and the
        // text uses two decimals. Twenty-five more downs from 0.90 would reach −0.35, yet the
        // volume must stop at 0.
        up.SendMessage("Activate");
        Frames();
        Assert.Equal("1.00", digits.text);
        down.SendMessage("Activate");
        down.SendMessage("Activate");
        Frames();
        Assert.Equal("0.90", digits.text);
        for (int i = 0; i < 25; i++) down.SendMessage("Activate");
        Assert.Equal(0, AudioListener.volume);

        // After one panel turn, closing hides the page and keeps the pause object hidden. After a
        // second turn, closing hides the page again but shows the pause object; the test name ties
        // the difference to panel 1.
        panels.turn_next_panel();
        close.SendMessage("Activate");
        Assert.False(page.activeSelf);
        Assert.False(close.pause_object.activeSelf);
        panels.turn_next_panel();
        page.SetActive(true);
        close.SendMessage("Activate");
        Assert.False(page.activeSelf);
        Assert.True(close.pause_object.activeSelf);
    }

    [Fact]
    public void The_wand_pauses_and_each_plank_resumes_restarts_opens_options_or_quits()
    {
        Music("VR_SOUNDFX");
        var book = Obj("Book_Objects", position: new Vector3(10, 20, 30));
        // The manager is created inactive with tag "Pause_Manager" so that every reference and the
        // clone prefab are set before Pause_Menu starts.
        var menu = Obj("Pause_Manager", "Pause_Manager", active: false).AddComponent<Pause_Menu>();
        menu.pause_menu = Obj("Pause_Menu", active: false);
        menu.wand_location = Obj("Wand_Location", position: new Vector3(1, 1, 1));
        menu.clone = Obj("Pause_Wand_Copy");
        menu.clone.AddComponent<OVRGrabbable>();
        // The clone is registered as a prefab before the manager starts; two frames later exactly
        // one OVRGrabbable is expected under wand_location.
        Engine.MakePrefab(menu.clone);
        menu.gameObject.SetActive(true);
        var wand = Obj("Pause_Wand").AddComponent<Pause_Wand>();
        var planks = Obj("Planks", parent: menu.pause_menu.transform).AddComponent<Pause_Controller>();
        planks.options_page = Obj("Options_Page", active: false);
        // Planks are identified only by material name: 1 resumes, 2 loads "Main", 3 opens options
        // and 4 quits, as the asserts below show.
        Material Plank(int n) => new Material(Shader.Find("Lit")) { name = "Pause_Menu_Mat_Plank" + n };
        bool main_loaded = false;
        // The callback raises a flag when "Main" loads, so the test can see the scene switch
        // directly.
        Engine.RegisterScene("Main", () => main_loaded = true);
        Frames(2);
        Assert.Single(menu.wand_location.GetComponentsInChildren<OVRGrabbable>());

        wand.SendMessage("Activate");
        Assert.True(menu.pause_menu.activeSelf);
        // Pausing moves Book_Objects from (10, 20, 30) to (−790, −380, 30), keeping z, and
        // resuming with plank 1 puts it back and plays VR_SOUNDFX.
        Assert.Equal(new Vector3(-790, -380, 30), book.transform.position);
        planks.SendMessage("Activate", Plank(1));
        Assert.False(menu.pause_menu.activeSelf);
        Assert.Equal(new Vector3(10, 20, 30), book.transform.position);
        Assert.True(Playing("VR_SOUNDFX"));

        wand.SendMessage("Activate");
        planks.SendMessage("Activate", Plank(3));
        Assert.True(planks.options_page.activeSelf);
        // Plank 3 opens the options page and deactivates the planks' own object, so that object is
        // reactivated before the next planks are tried.
        Assert.False(planks.gameObject.activeSelf);
        planks.gameObject.SetActive(true);
        planks.SendMessage("Activate", Plank(4));
        Assert.True(Engine.QuitRequested);
        // Plank 2 needs a frame before Main is loaded and active. The book then compares equal to
        // null through Unity's overloaded equality for destroyed objects.
        planks.SendMessage("Activate", Plank(2));
        Frames();
        Assert.True(main_loaded);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Assert.True(book == null);
    }
}
