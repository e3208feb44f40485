/*
 * Shared base for the tests: the constructor resets the static Engine, the builders create named
 * and tagged objects and store them in protected fields, and Frames and Seconds advance time.
 * Builders must run before their fields are read. For example, Playing needs Music, and agent and
 * state need Abigail. Because Engine is static and shared, the assembly attribute turns off
 * parallel test runs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the parts of the game's scene that the tests share, named and tagged as the scripts look
/// them up: the book (Panel_System with its panels), Abigail, the Music_System and the two hands.
/// Each test starts from an empty stand-in engine.
/// </summary>
public abstract class Game
{
    protected GameObject book, abigail, music, left_hand, right_hand;
    protected Panel_Manager panels;
    protected Spawn_Manager spawner;
    protected NavMeshAgent agent;
    protected Abigail_State state;
    protected SoundManager sound;
    protected Left_Hand_Select left;
    protected Right_Hand_Select right;

    /// <summary>
    /// xUnit creates a new instance for each test, so the reset runs before every test.
    /// </summary>
    protected Game() => Engine.Reset();

    /// <summary>
    /// The tag is set before activation. The position is assigned after parenting, so it is a world
    /// position.
    /// </summary>
    protected static GameObject Obj(string name, string tag = "Untagged", Transform parent = null, Vector3 position = default, bool active = true)
    {
        var go = new GameObject(name) { tag = tag };
        go.SetActive(active);
        if (parent != null) go.transform.SetParent(parent);
        go.transform.position = position;
        return go;
    }

    /// <summary>
    /// Mono audio at 1000 samples per second, so the sample count is seconds × 1000. The default 2
    /// s gives 2000 samples, and the cast truncates any fraction.
    /// </summary>
    protected static AudioClip Clip(string name, float seconds = 2) => AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);

    /// <summary>
    /// Panels are 100 apart on x. For panel 9, Left is (890, 0, 0), Right is (910, 0, 0) and
    /// Special is (900, 0, 10).
    /// </summary>
    protected static Vector3 Left(int panel) => new Vector3(panel * 100 - 10, 0, 0);
    protected static Vector3 Right(int panel) => new Vector3(panel * 100 + 10, 0, 0);
    protected static Vector3 Special(int panel) => new Vector3(panel * 100, 0, 10);

    /// <summary>Panel_System with Panel_Manager and Spawn_Manager over `count` panels; panel 0 shows.</summary>
    protected void Book(int count = 3)
    {
        // The book stays inactive until every panel and particle system is attached, and is
        // activated last.
        book = Obj("Panel_System", "Panel_System", active: false);
        panels = book.AddComponent<Panel_Manager>();
        spawner = book.AddComponent<Spawn_Manager>();
        panels.first_PS = Obj("First_PS").AddComponent<ParticleSystem>();
        panels.second_PS = Obj("Second_PS").AddComponent<ParticleSystem>();
        panels.book_animator = Obj("Book").AddComponent<Animator>();
        panels.book_page_renderer = Obj("Page").AddComponent<SkinnedMeshRenderer>();
        panels.book_page_renderer.enabled = false;
        for (int i = 0; i < count; i++)
        {
            // Only panel 0 starts active.
            var go = Obj("Panel_" + i, active: i == 0);
            var panel = go.AddComponent<Panel>();
            panel.panel_number = i;
            panel.left_spawn = Obj("Left", parent: go.transform, position: Left(i)).transform;
            panel.right_spawn = Obj("Right", parent: go.transform, position: Right(i)).transform;
            panel.special_spawn = Obj("Special", parent: go.transform, position: Special(i)).transform;
            panels.panels.Add(go);
        }
        book.SetActive(true);
    }

    protected void Abigail(Vector3 position = default)
    {
        abigail = Obj("Abigail", "Abigail", position: position);
        // (3, 4, 3) is the normal size that the cutscene tests expect to see restored.
        abigail.transform.localScale = new Vector3(3, 4, 3);
        agent = abigail.AddComponent<NavMeshAgent>();
        state = abigail.AddComponent<Abigail_State>();
        abigail.AddComponent<SphereCollider>();
    }

    /// <summary>The Music_System's SoundManager with a two-second track for each name.</summary>
    protected void Music(params string[] names)
    {
        music = Obj("Music_System", "Music_System");
        sound = Sounds(music, names);
    }

    protected static SoundManager Sounds(GameObject go, params string[] names)
    {
        var manager = go.AddComponent<SoundManager>();
        // Writes the "sounds" field by name, giving each Sound a two-second clip named after it.
        Engine.SetField(manager, "sounds", names.Select(n => new Sound { name = n, clip = Clip(n) }).ToArray());
        return manager;
    }

    protected bool Playing(string name) => sound.GetSound(name).isPlaying();

    /// <summary>Both hands, tagged Finger, at the origin looking along +z.</summary>
    protected void Hands()
    {
        // Both hands are wired while inactive and activated together at the end.
        left_hand = Obj("LeftHandAnchor", "Finger", active: false);
        left_hand.AddComponent<SphereCollider>();
        left = left_hand.AddComponent<Left_Hand_Select>();
        left.point_end = Obj("Left_Point_End");
        right_hand = Obj("RightHandAnchor", "Finger", active: false);
        right_hand.AddComponent<SphereCollider>();
        right = right_hand.AddComponent<Right_Hand_Select>();
        right.point_end = Obj("Right_Point_End");
        left_hand.SetActive(true);
        right_hand.SetActive(true);
    }

    /// <summary>Something the pointers can hit: a box with a tag, at a position.</summary>
    protected static GameObject Target(string name, string tag, Vector3 position, float size = 2)
    {
        var go = Obj(name, tag, position: position);
        go.AddComponent<BoxCollider>().size = Vector3.one * size;
        return go;
    }

    /// <summary>A VR pull tab at `position`, free along x only, inactive until the caller shows it.</summary>
    protected static Pull_Tab_Locked Tab(string name = "Tab", Vector3 position = default)
    {
        var tab = Obj(name, position: position, active: false).AddComponent<Pull_Tab_Locked>();
        // The tab moves only along x, within 5 units either side of where it starts.
        tab.lock_y = tab.lock_z = true;
        tab.min_x = position.x - 5;
        tab.max_x = position.x + 5;
        tab.min_distance = 0.1f;
        tab.max_distance = 1;
        tab.gameObject.AddComponent<OVRGrabbable>();
        return tab;
    }

    /// <summary>Moves the tab along -x, the way a pull goes, and runs a frame.</summary>
    protected static void Pull(Component tab, float distance)
    {
        // The pull subtracts from x, so a distance above 5 goes past min_x.
        tab.transform.position = tab.transform.position - new Vector3(distance, 0, 0);
        Frames();
    }

    /// <summary>A Floating_Text_Controller with `lines` spoken lines and their hidden book texts.</summary>
    protected static Floating_Text_Controller FloatingText(int lines, Vector3 position = default)
    {
        // For line i there is a sound named i, a Line_i prefab tagged Floating_Text, and a hidden
        // book page at position + (30, 0, 10i) with disabled renderer, colliders and particles.
        // With one line at (0, 100, 0), the page sits at (30, 100, 0).
        var go = Obj("Floating_Text", position: position, active: false);
        go.AddComponent<ParticleSystem>().playOnAwake = false;
        Sounds(go, Enumerable.Range(0, lines).Select(i => i.ToString()).ToArray());
        var text = go.AddComponent<Floating_Text_Controller>();
        text.text_background = Obj("Text_Background", active: false);
        text.dialog_objects = new GameObject[lines];
        text.book_texts = new GameObject[lines];
        for (int i = 0; i < lines; i++)
        {
            text.dialog_objects[i] = Obj("Line_" + i, "Floating_Text");
            Engine.MakePrefab(text.dialog_objects[i]);
            var page = Obj("Book_Text_" + i, position: position + new Vector3(30, 0, i * 10), active: false);
            page.AddComponent<MeshRenderer>().enabled = false;
            page.AddComponent<MeshCollider>().enabled = false;
            var box = page.AddComponent<BoxCollider>();
            box.enabled = false;
            box.isTrigger = true;
            page.AddComponent<ParticleSystem>().playOnAwake = false;
            var controller = page.AddComponent<Book_Text_Controller>();
            controller.floating_text = go;
            controller.text_background = text.text_background;
            page.SetActive(true);
            text.book_texts[i] = page;
        }
        go.SetActive(true);
        return text;
    }

    protected static string Showing(Floating_Text_Controller text) =>
        string.Join(",", text.GetComponentsInChildren<Transform>().Where(t => t.CompareTag("Floating_Text")).Select(t => t.name));

    protected static void Frames(int count = 1)
    {
        // Each iteration runs one engine frame, and the default count is 1.
        for (int i = 0; i < count; i++) Engine.RunFrame();
    }

    protected static void Seconds(float seconds) => Engine.RunSeconds(seconds);
}
