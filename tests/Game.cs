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

    protected Game() => Engine.Reset();

    protected static GameObject Obj(string name, string tag = "Untagged", Transform parent = null, Vector3 position = default, bool active = true)
    {
        var go = new GameObject(name) { tag = tag };
        go.SetActive(active);
        if (parent != null) go.transform.SetParent(parent);
        go.transform.position = position;
        return go;
    }

    protected static AudioClip Clip(string name, float seconds = 2) => AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);

    protected static Vector3 Left(int panel) => new Vector3(panel * 100 - 10, 0, 0);
    protected static Vector3 Right(int panel) => new Vector3(panel * 100 + 10, 0, 0);
    protected static Vector3 Special(int panel) => new Vector3(panel * 100, 0, 10);

    /// <summary>Panel_System with Panel_Manager and Spawn_Manager over `count` panels; panel 0 shows.</summary>
    protected void Book(int count = 3)
    {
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
        Engine.SetField(manager, "sounds", names.Select(n => new Sound { name = n, clip = Clip(n) }).ToArray());
        return manager;
    }

    protected bool Playing(string name) => sound.GetSound(name).isPlaying();

    /// <summary>Both hands, tagged Finger, at the origin looking along +z.</summary>
    protected void Hands()
    {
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

    protected static void Frames(int count = 1)
    {
        for (int i = 0; i < count; i++) Engine.RunFrame();
    }

    protected static void Seconds(float seconds) => Engine.RunSeconds(seconds);
}
