// Plays the engine's part for a short run of the game's own scripts on the stand-in engine: it
// builds the book, Abigail, the music system and the two hands, points the right hand at the
// page-turn buttons, pulls the trigger and runs frames until the book has turned forward and back.
using System;
using UnityEngine;
using UnityEngine.AI;

static class Program
{
    static GameObject Make(string name, string tag = "Untagged", Transform parent = null, Vector3 position = default)
    {
        var go = new GameObject(name) { tag = tag };
        go.SetActive(false);
        go.transform.SetParent(parent);
        go.transform.position = position;
        return go;
    }

    static GameObject Hand(string name)
    {
        var hand = Make(name, "Finger");
        hand.AddComponent<SphereCollider>();
        return hand;
    }

    static GameObject Button(string tag, GameObject panel, Vector3 position)
    {
        var button = Make(tag, tag, panel.transform, position);
        button.AddComponent<BoxCollider>().size = new Vector3(4, 4, 4);
        button.SetActive(true);
        return button;
    }

    static int Main()
    {
        var book = Make("Panel_System", "Panel_System");
        var panel_manager = book.AddComponent<Panel_Manager>();
        var spawn_manager = book.AddComponent<Spawn_Manager>();
        panel_manager.first_PS = Make("Page_Dust").AddComponent<ParticleSystem>();
        panel_manager.second_PS = Make("Page_Sparkles").AddComponent<ParticleSystem>();
        panel_manager.book_animator = Make("Book").AddComponent<Animator>();
        panel_manager.book_page_renderer = Make("Book_Page").AddComponent<SkinnedMeshRenderer>();
        for (int i = 0; i < 3; i++)
        {
            var panel_object = Make("Panel_" + i);
            var panel = panel_object.AddComponent<Panel>();
            panel.panel_number = i;
            panel.left_spawn = Make("Left_Spawn", parent: panel_object.transform, position: new Vector3(i * 100 - 10, 0, 0)).transform;
            panel.right_spawn = Make("Right_Spawn", parent: panel_object.transform, position: new Vector3(i * 100 + 10, 0, 0)).transform;
            panel.special_spawn = Make("Special_Spawn", parent: panel_object.transform, position: new Vector3(i * 100, 0, 10)).transform;
            panel_manager.panels.Add(panel_object);
        }
        var next_button = Button("Panel_Turner_Next", panel_manager.panels[0], new Vector3(10, 0, 8));
        next_button.AddComponent<Next_Panel>();
        var prev_button = Button("Panel_Turner_Prev", panel_manager.panels[1], new Vector3(90, 0, 8));
        prev_button.AddComponent<Prev_Panel>();

        var abigail = Make("Abigail", "Abigail");
        abigail.AddComponent<NavMeshAgent>();
        abigail.AddComponent<Abigail_State>();

        var music = Make("Music_System", "Music_System");
        var sound_manager = music.AddComponent<SoundManager>();
        Engine.SetField(sound_manager, "sounds", new[] { new Sound { name = "VR_SOUNDFX", clip = AudioClip.Create("VR_SOUNDFX", 500, 1, 1000, false) } });

        var left_hand = Hand("LeftHandAnchor");
        left_hand.AddComponent<Left_Hand_Select>().point_end = Make("Left_Point_End");
        left_hand.transform.position = new Vector3(-50, 5, -20);
        var right_hand = Hand("RightHandAnchor");
        right_hand.AddComponent<Right_Hand_Select>().point_end = Make("Right_Point_End");
        right_hand.transform.position = new Vector3(0, 5, -20);

        foreach (var go in new[] { book, panel_manager.panels[0], abigail, music, left_hand, right_hand })
            go.SetActive(true);
        Engine.RunFrame();
        Console.WriteLine($"Start: panel {panel_manager.current_panel}, Abigail at {abigail.transform.position}");

        return Turn(right_hand, next_button, panel_manager, abigail, sound_manager, 1)
            && Turn(right_hand, prev_button, panel_manager, abigail, sound_manager, 0) ? 0 : 1;
    }

    // Aims the right hand at the button, pulls the trigger for one frame, lets go and runs frames
    // until the book shows the wanted panel.
    static bool Turn(GameObject hand, GameObject button, Panel_Manager book, GameObject abigail, SoundManager sound, int wanted)
    {
        hand.transform.LookAt(button.transform);
        OVRInput.Set(OVRInput.RawAxis1D.RIndexTrigger, 1);
        Engine.RunFrame();
        OVRInput.Set(OVRInput.RawAxis1D.RIndexTrigger, 0);
        string played = sound.GetSound("VR_SOUNDFX").isPlaying() ? "VR_SOUNDFX" : "none";
        Console.WriteLine($"Right trigger on {button.name}: sound {played}, Abigail heading to {abigail.GetComponent<NavMeshAgent>().destination}");
        for (int frame = 1; frame <= 1200; frame++)
        {
            Engine.RunFrame();
            if (book.current_panel == wanted && book.panels[wanted].activeSelf)
            {
                Console.WriteLine($"Turned to panel {wanted} after {frame} frames: Abigail at {abigail.transform.position}");
                return true;
            }
        }
        Console.WriteLine($"The book did not turn to panel {wanted}");
        return false;
    }
}
