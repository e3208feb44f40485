/*
 * Builds a tutorial scene in code and drives it by moving a hand object onto the desk button while
 * game time advances, checking the tutorial's text, billboard turns and objects. Scene must run
 * first: it fills the shared fields that Press and both tests read. The first test walks the
 * welcome, height and star steps in order. The second checks that holding the button long enough
 * skips the tutorial and that letting go early does not.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : Game
{
    /// <summary>
    /// Set up by Scene; the tests read these objects and Press moves hand onto desk.
    /// </summary>
    Tutorial tutorial;
    Desk_Button desk;
    GameObject hand, rig;
    TextMesh text;

    void Scene()
    {
        rig = Obj("OVRPlayerController");
        // The desk and tutorial are created inactive, so their fields are all wired before they
        // are switched on in the last lines of Scene.
        desk = Obj("Desk_Button", position: new Vector3(0, 1, 2), active: false).AddComponent<Desk_Button>();
        desk.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        // The star button starts at the desk's height of y = 1, so the first test can read a press
        // from its y dropping below 1.
        desk.button = Obj("Star_Button", parent: desk.transform, position: new Vector3(0, 1, 2));
        desk.distance = new Vector3(0, 0.1f, 0);
        // Press is added first and Release second, so GetComponents index 0 in the first test is
        // the press sound.
        foreach (var name in new[] { "Press", "Release" })
        {
            var source = desk.gameObject.AddComponent<AudioSource>();
            source.clip = Clip(name);
            source.playOnAwake = false;
        }
        tutorial = Obj("Tutorial", active: false).AddComponent<Tutorial>();
        tutorial.gameObject.AddComponent<AudioSource>().clip = Clip("Confirm");
        tutorial.desk_button = desk.gameObject;
        tutorial.tutorial_text = Obj("Tutorial_Text", position: new Vector3(0, 3, 2), active: false);
        text = tutorial.tutorial_text.AddComponent<TextMesh>();
        tutorial.tutorial_text.AddComponent<ParticleSystem>();
        tutorial.sub_text = Obj("Sub_Text", active: false);
        tutorial.sub_text.AddComponent<TextMesh>();
        tutorial.text_background = Obj("Text_Background", active: false);
        // Both text pivots are made here, five units ahead, with the player rig as their target.
        Billboard Board(string name)
        {
            var board = Obj(name, position: new Vector3(0, 0, 5)).AddComponent<Billboard>();
            board.target = rig;
            return board;
        }
        tutorial.text_billboard = Board("Text_Pivot");
        tutorial.sub_text_billboard = Board("Sub_Text_Pivot");
        tutorial.trail_object = Obj("Smoke_Trail");
        tutorial.trail_object.AddComponent<Text_Effect_Controller>();
        Engine.MakePrefab(tutorial.trail_object);
        tutorial.arrow_plunger = Obj("Arrow_Height", active: false);
        tutorial.arrow_plunger.AddComponent<ParticleSystem>();
        tutorial.ovr_player_controller = rig;
        tutorial.tutorial_objects = Obj("Tutorial_Objects");
        tutorial.closed_book = Obj("Closebook", active: false);
        tutorial.tutorial_button = desk.gameObject;
        tutorial.plunger_arrow = Obj("Plunger_Arrow", active: false);
        tutorial.grab_diagram = Obj("Grab_Diagram", active: false);
        tutorial.animated_diagram = Obj("Animated_Diagram", active: false);
        tutorial.animated_diagram.AddComponent<Animator>().enabled = false;
        tutorial.static_diagram = Obj("Static_Diagram", active: false);
        tutorial.star_audio_source = Obj("Stars").AddComponent<AudioSource>();
        tutorial.star_cover = Obj("Star_Cover").AddComponent<ParticleSystem>();
        // Each star array holds two slots, all filled by the loop below; the tests handle stars 0
        // and 1.
        tutorial.my_stars = new GameObject[2];
        tutorial.my_star_scripts = new Tutorial_Star_Controller[2];
        tutorial.tornado_PS = new ParticleSystem[2];
        tutorial.star_PS = new ParticleSystem[2];
        for (int i = 0; i < 2; i++)
        {
            tutorial.my_stars[i] = Obj("Tutorial_Star_" + i, active: false);
            tutorial.my_stars[i].AddComponent<MeshRenderer>();
            tutorial.my_stars[i].AddComponent<AudioSource>().clip = Clip("Twinkle");
            var star = tutorial.my_star_scripts[i] = tutorial.my_stars[i].AddComponent<Tutorial_Star_Controller>();
            star.rotate_script = tutorial.my_stars[i].AddComponent<Rotate_Object>();
            // Starts disabled, so the first test can tell that activating a star turns its
            // rotation on.
            star.rotate_script.enabled = false;
            tutorial.tornado_PS[i] = Obj("Star_Tornado_" + i).AddComponent<ParticleSystem>();
            tutorial.star_PS[i] = Obj("Star_" + i + "_Pivot").AddComponent<ParticleSystem>();
        }
        desk.gameObject.SetActive(true);
        tutorial.gameObject.SetActive(true);
        // The hand waits at y = 10, away from the desk's trigger collider, until a press moves it.
        hand = Obj("Hand", "Hand", position: new Vector3(0, 10, 0));
        hand.AddComponent<SphereCollider>();
        Frames();
    }

    /// <summary>
    /// Simulates one press: the hand rests on the desk for hold seconds, then lifts and 0.3 s more
    /// pass, so asserts after Press see the release handled.
    /// </summary>
    void Press(float hold = 0.2f)
    {
        hand.transform.position = desk.transform.position;
        Seconds(hold);
        hand.transform.position = new Vector3(0, 10, 0);
        Seconds(0.3f);
    }

    [Fact]
    public void Three_presses_welcome_calibrate_the_height_and_light_the_stars()
    {
        Scene();
        // Within 0.05 s the button has moved down, and by 0.15 s it has reached its end.
        hand.transform.position = desk.transform.position;
        Seconds(0.05f);
        Assert.True(desk.button.transform.position.y < 1);
        Assert.True(desk.GetComponents<AudioSource>()[0].isPlaying);
        Seconds(0.1f);
        Assert.True(desk.GetEndReached());
        hand.transform.position = new Vector3(0, 10, 0);
        Seconds(2);
        Assert.StartsWith("Welcome", text.text);
        // The welcome text faces yaw 180; by the height prompt it has turned to 270 and the
        // billboard is off.
        Assert.Equal(180, tutorial.text_billboard.transform.eulerAngles.y, 2);
        Seconds(19);
        Assert.StartsWith("Next is height", text.text);
        Assert.Equal(270, tutorial.text_billboard.transform.eulerAngles.y, 2);
        Assert.False(tutorial.text_billboard.enabled);

        Press();
        Seconds(3);
        Assert.StartsWith("Adjust the desk height", text.text);
        // Lowering the rig during the height step moves the text on to the confirm prompt after
        // about 2 s.
        rig.transform.position = new Vector3(0, 0.5f, 0);
        Seconds(2.1f);
        Assert.StartsWith("When you're happy", text.text);

        Press();
        Seconds(3.1f);
        Assert.True(tutorial.my_stars[1].activeSelf);
        // Hovering over both stars brings up the animated diagram.
        foreach (var star in tutorial.my_stars) star.SendMessage("Hover");
        Seconds(0.5f);
        Assert.True(tutorial.animated_diagram.GetComponent<Animator>().enabled);
        // After the first star only, the button is still shown; the second star ends the tutorial
        // about a second later.
        tutorial.my_stars[0].SendMessage("Activate");
        Frames();
        Assert.True(tutorial.my_star_scripts[0].rotate_script.enabled);
        Assert.True(tutorial.desk_button.activeSelf);
        tutorial.my_stars[1].SendMessage("Activate");
        Seconds(1.1f);
        Assert.False(tutorial.my_stars[0].activeSelf);
        Assert.False(tutorial.tutorial_button.activeSelf);
        Assert.True(tutorial.closed_book.activeSelf);
    }

    [Fact]
    public void Holding_the_button_five_seconds_skips_and_letting_go_sooner_cancels()
    {
        Scene();
        // A 4.5 s hold is short of the skip time, so the book stays closed.
        Press(4.5f);
        Seconds(1);
        Assert.False(tutorial.closed_book.activeSelf);

        // A 5.2 s hold skips: the book shows, the button hides and the tutorial objects are
        // destroyed, which Unity's == null reports.
        Press(5.2f);
        Assert.True(tutorial.closed_book.activeSelf);
        Assert.False(tutorial.tutorial_button.activeSelf);
        Assert.True(tutorial.tutorial_objects == null);
        Seconds(15);
        Assert.True(tutorial.text_billboard.enabled);
        // Where the desk button stays shown, later presses start no step.
        desk.gameObject.SetActive(true);
        Press();
        Press();
        // The plunger arrow staying hidden shows that neither press started the height step.
        Assert.False(tutorial.plunger_arrow.activeSelf);
    }
}
