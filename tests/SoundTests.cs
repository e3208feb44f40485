/*
 * Drives SoundManager and three music-changing triggers, then asserts which named tracks play
 * after each call, enable, trigger entry or tab pull. The first and third tests call Music(tracks)
 * and then work through the shared sound field, and the third test hands that field to each
 * trigger. The fade test builds its own manager with two fading sounds.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class SoundTests : Game
{
    static readonly string[] tracks = { "MUSIC_TEST", "CH_0_THEME", "CH_1_CHASE_INTRO", "CH_1_CHASE_LOOP", "CH_1_WANDER", "CH_1_CHASE_TAIL", "CH_3_SHOWERS" };

    [Fact]
    public void ChangeMusic_plays_the_chosen_track_alone()
    {
        Music(tracks);
        Frames();

        // Track numbers are one behind the array: number 1 expects tracks[2] (CH_1_CHASE_INTRO)
        // and 5 expects tracks[6] (CH_3_SHOWERS), so no number used here picks MUSIC_TEST at index
        // 0.
        sound.ChangeMusic(1);
        Assert.True(Playing("CH_1_CHASE_INTRO"));
        sound.ChangeMusic(5);
        Assert.True(Playing("CH_3_SHOWERS"));
        Assert.False(Playing("CH_1_CHASE_INTRO"));
        sound.ChangeMusic(-1);
        Assert.False(Playing("CH_3_SHOWERS"));
    }

    [Fact]
    public void Fades_step_the_volume_in_twenty_steps_and_unknown_names_only_warn()
    {
        music = Obj("Music_System", "Music_System");
        sound = music.AddComponent<SoundManager>();
        Engine.SetField(sound, "sounds", new[]
        {
            new Sound { name = "OUT", clip = Clip("OUT", 10), fade_out = true, fade_delay = 2 },
            new Sound { name = "IN", clip = Clip("IN", 10), fade_in = true, fade_delay = 2 },
        });
        Frames();

        // Console.Out is swapped for a StringWriter so the warning for an unknown name can be
        // caught. It is put back before the assertion.
        var log = new StringWriter();
        var console = System.Console.Out;
        System.Console.SetOut(log);
        sound.PlaySound("NO_SUCH_SOUND");
        System.Console.SetOut(console);
        Assert.Contains("Sound not found", log.ToString());

        // One track fades out while the next fades in, as ChangeMusic does with fade.
        sound.PlaySound("OUT");
        sound.StopSound("OUT", true);
        sound.PlaySound("IN");
        // The expected 0.05 is one step of twenty toward full volume. With fade_delay 2, about ten
        // steps fit in the first second, so OUT is expected near 0.45 and IN near 0.55. After 2.1
        // seconds OUT is at 0 and stopped, and IN is at 1.
        Assert.Equal(0.05f, sound.GetSound("IN").source.volume, 3);
        Seconds(1);
        Assert.InRange(sound.GetSound("OUT").source.volume, 0.4f, 0.5f);
        Assert.True(Playing("OUT"));
        Assert.InRange(sound.GetSound("IN").source.volume, 0.5f, 0.6f);
        Seconds(1.1f);
        Assert.Equal(0, sound.GetSound("OUT").source.volume);
        Assert.False(Playing("OUT"));
        Assert.Equal(1, sound.GetSound("IN").source.volume);
    }

    [Fact]
    public void Music_changes_on_enable_on_entry_and_when_every_tab_is_pulled()
    {
        Abigail(new Vector3(0, 0, -20));
        Music(tracks);
        var on_enable = Obj("Chapter", active: false).AddComponent<Enable_Change_Music>();
        on_enable.music_manager = sound;
        on_enable.track_number = 3;
        on_enable.once_only = true;
        var entry = Obj("Entry", position: new Vector3(0, 0, 20)).AddComponent<Enter_Collider_Change_Music>();
        entry.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        entry.music_manager = sound;
        entry.track_number = 0;
        var tabs = new[] { Tab("Tab_A", new Vector3(50, 0, 0)), Tab("Tab_B", new Vector3(60, 0, 0)) };
        var pull_all = Obj("Pull_All", active: false).AddComponent<Pull_All_Change_Music>();
        pull_all.music_manager = sound;
        pull_all.track_number = 4;
        pull_all.pull_tabs.AddRange(tabs);
        foreach (var tab in tabs) tab.gameObject.SetActive(true);
        pull_all.gameObject.SetActive(true);
        Frames();

        on_enable.gameObject.SetActive(true);
        Assert.True(Playing("CH_1_WANDER"));
        Frames();
        // once_only is checked by the component being gone from its object one frame after it
        // fired.
        Assert.Null(on_enable.gameObject.GetComponent<Enable_Change_Music>());

        agent.Warp(new Vector3(0, 0, 20));
        Frames();
        Assert.True(Playing("CH_0_THEME"));
        agent.Warp(new Vector3(0, 0, -20));
        Frames();
        sound.ChangeMusic(-1);
        // After ChangeMusic(-1), a second entry into the trigger is expected not to start
        // CH_0_THEME again.
        agent.Warp(new Vector3(0, 0, 20));
        Frames();
        Assert.False(Playing("CH_0_THEME"));

        // Track number 4, CH_1_CHASE_TAIL, is expected only once both watched tabs reach their
        // end, not after the first alone.
        Pull(tabs[0], 2);
        Assert.False(Playing("CH_1_CHASE_TAIL"));
        Pull(tabs[1], 2);
        Assert.True(Playing("CH_1_CHASE_TAIL"));
    }
}
