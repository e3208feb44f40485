using UnityEngine;

/// <summary>
/// Serializable so a list of these can be edited in the inspector.
/// </summary>
[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;
    
    [Range(0f,1f)]
    public float volume = 1;
    
    public bool loop;

    public bool fade_in;
    public bool fade_out;
    
    public float fade_delay = 5.0f;
    /// <summary>
    /// Hidden: set in code, not the inspector.
    /// </summary>
    [HideInInspector]
    public float fade_delay_intervals;
    /// <summary>
    /// Set while this sound fades out, so its own fade-in stops.
    /// </summary>
    [HideInInspector]
    public bool fading_out;
    
    public AudioSource source;

    //Create audio source with attributes from sound
    public void setSource(AudioSource src)
    {
        source = src;
        source.clip = clip;
        source.loop = loop;
    }

    public void Play()
    {
        source.Play();
    }

    public void Stop()
    {
        source.Stop();
    }

    public bool isPlaying()
    {
        return source.isPlaying;
    }
}
