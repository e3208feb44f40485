/*
 * Plays named sounds from a serialized Sound array. Start gives each entry a child GameObject with
 * its own AudioSource. PlaySound and StopSound act on the first entry whose name matches. Their
 * optional fades run as coroutines that change the volume by a twentieth of the target volume
 * every fade_delay_intervals seconds. ChangeMusic stops every music track except the chosen one
 * and then plays the chosen one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public bool stop_fade_in = false;
    public bool[] music_select = { true, false, false, false, false, false };

    public SoundManager instance;

    [SerializeField]
    Sound[] sounds;

	// Use this for initialization
	void Awake () {
        // If instance already refers to a different SoundManager, this whole GameObject is
        // destroyed; otherwise the component records itself.
        if(instance != null)
        {
            if(instance != this)
            {
                Destroy(this.gameObject);
            }
        }
        else
        {
            instance = this;
        }
	}

	// Use this for initialization
	void Start () {
		for(int i = 0; i < sounds.Length; i++)
        {
            // The index in the name keeps child objects distinct even when two sounds share a
            // name.
            GameObject _go = new GameObject("Track_" + i + "_" + sounds[i].name);
            _go.transform.SetParent(this.transform);
            sounds[i].setSource(_go.AddComponent<AudioSource>());
            sounds[i].source.volume = sounds[i].volume;
            // Fades move in 20 steps, so a full fade lasts about fade_delay seconds: a fade_delay
            // of 2 gives 0.1 s per step.
            sounds[i].fade_delay_intervals = sounds[i].fade_delay / 20f;
            _go.GetComponent<AudioSource>().playOnAwake = false;
        }
	}
	
    public void PlaySound(string _name)
    {
        for(int i = 0; i < sounds.Length; i++)
        {
            // The first match wins, so a later entry with the same name is never played; an
            // unknown name only logs a warning.
            if (sounds[i].name == _name)
            {
                sounds[i].Play();

                // Without fade_in the full volume is set right after Play; with it, FadeIn starts
                // from silence.
                if (sounds[i].fade_in)
                {
                    StartCoroutine(FadeIn(sounds[i]));
                }
                else
                {
                    sounds[i].source.volume = sounds[i].volume;
                }

                return;
            }
        }

        Debug.LogWarning("AudioManager: Sound not found");
    }

    public void StopSound(string _name, bool fade)
    {
        for (int i = 0; i < sounds.Length; i++)
        {
            if (sounds[i].name == _name)
            {
                // A fade happens only when the caller asks for one and the sound allows fade_out;
                // otherwise it stops at once.
                if (sounds[i].fade_out && fade)
                {
                    StartCoroutine(FadeOut(sounds[i]));
                }
                else
                {
                    sounds[i].Stop();
                }             

                return;
            }
        }

        Debug.LogWarning("AudioManager: Sound not found");
    }

    /// <summary>
    /// pos picks a track from 0 to 5 and -1 stops all music.
    /// </summary>
    public void ChangeMusic(int pos, bool fade = false)
    {
        //set all to false
        for (int i = 0; i < music_select.Length; i++)
        {
            music_select[i] = false;
        }

        //stop all other tracks

        StopSound("MUSIC_TEST", fade);
        // The chosen track is left playing, so only the other music tracks are cut; MUSIC_TEST is
        // stopped for every pos.
        if (pos != 0)
            StopSound("CH_0_THEME", fade);
        if (pos != 1)
            StopSound("CH_1_CHASE_INTRO", fade);
        if (pos != 2)
            StopSound("CH_1_CHASE_LOOP", fade);
        if(pos != 3)
            StopSound("CH_1_WANDER", fade);
        if (pos != 4)
            StopSound("CH_1_CHASE_TAIL", fade);
        if (pos != 5)
            StopSound("CH_3_SHOWERS", fade);

        // Any pos below 0 leaves everything stopped. pos must be at most 5, the last index of
        // music_select. For example, pos 2 stops all tracks but CH_1_CHASE_LOOP, sets flag 2 and
        // plays CH_1_CHASE_LOOP.
        if (pos > -1)
        {
            music_select[pos] = true;
            if(music_select[0]) //'CH_0_THEME'
            {
                PlaySound("CH_0_THEME");
            }
            else if (music_select[1]) //charC 'CH_1_CHASE_INTRO'
            {
                PlaySound("CH_1_CHASE_INTRO");
            }
            else if (music_select[2]) //charC 'CH_1_CHASE_LOOP'
            {
                PlaySound("CH_1_CHASE_LOOP");
            }
            else if (music_select[3]) //CH_1: 'CH_1_WANDER'
            {
                PlaySound("CH_1_WANDER");
            }
            else if (music_select[4]) //'CH_1_CHASE_TAIL'
            {
                PlaySound("CH_1_CHASE_TAIL");
            }
            else if (music_select[5]) //CH_3: 'CH_3_SHOWERS'
            {
                PlaySound("CH_3_SHOWERS");
            }
        }
    }

    public Sound GetSound(string _name)
    {
        for (int i = 0; i < sounds.Length; i++)
        {
            if (sounds[i].name == _name)
            {
                return sounds[i];
            }
        }
        // Returns null when no name matches, so callers must check before use.
        return null;
    }

    //coroutines can be used to delay an action
    IEnumerator FadeIn(Sound sound)
    {
        // Every fade-in restarts from silence, whatever the source's volume was.
        sound.source.volume = 0.0f;
        // Stops early when this sound starts fading out, leaving the volume wherever it was.
        while(sound.source.volume < sound.volume && !sound.fading_out)
        {
            // With volume 0.8 each step adds 0.04, reaching 0.8 after 20 steps; the clamp stops
            // floating-point overshoot.
            sound.source.volume += (sound.volume/20);
            if(sound.source.volume > sound.volume)
            {
                sound.source.volume = sound.volume;
            }
            yield return new WaitForSeconds(sound.fade_delay_intervals);
        }

    }

    IEnumerator FadeOut(Sound sound)
    {
        // stop_fade_in tells that a fade-out runs; only this sound's own fade-in halts.
        stop_fade_in = true;
        sound.fading_out = true;
        // Counts down from the current volume, so a sound cut off halfway through its fade-in
        // needs fewer steps to reach 0.
        while (sound.source.volume > 0.0f)
        {
            sound.source.volume -= (sound.volume/20);
            if(sound.source.volume < 0)
            {
                sound.source.volume = 0.0f;
            }
            yield return new WaitForSeconds(sound.fade_delay_intervals);
        }
        stop_fade_in = false;
        // Clearing the flag before Stop lets the next PlaySound fade in normally.
        sound.fading_out = false;
        Debug.Log(sound.name + " " + sound.fade_delay_intervals);
        sound.Stop();
    }
}
