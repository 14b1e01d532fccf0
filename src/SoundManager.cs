using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays sound effects and applies the music switch to the scene's music (the Main Camera's
/// AudioSource). Both switches are saved.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
    private const string MusicOnKey = "MusicOn";
    private const string EffectOnKey = "EffectOn";

    private List<AudioSource> effectSources = new List<AudioSource>();

    public bool MusicOn
    {
        get { return PlayerPrefs.GetInt(MusicOnKey, 1) == 1; }
        set
        {
            PlayerPrefs.SetInt(MusicOnKey, value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    public bool EffectOn
    {
        get { return PlayerPrefs.GetInt(EffectOnKey, 1) == 1; }
        set
        {
            PlayerPrefs.SetInt(EffectOnKey, value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    void OnLevelWasLoaded(int level)
    {
        SetMusic();
    }

    /// <summary>
    /// Plays the clip on a free effect source and returns it, or returns null while effects are off.
    /// </summary>
    public AudioSource PlayEffect(AudioClip clip, bool loop = false)
    {
        if (!EffectOn)
        {
            return null;
        }

        AudioSource source = null;
        foreach (AudioSource item in effectSources)
        {
            if (!item.isPlaying)
            {
                source = item;
                break;
            }
        }
        if (source == null)
        {
            source = gameObject.AddComponent<AudioSource>();
            effectSources.Add(source);
        }

        source.clip = clip;
        source.loop = loop;
        source.Play();
        return source;
    }

    public void SetMusic()
    {
        Camera camera = Camera.main;
        if (camera == null)
        {
            return;
        }
        AudioSource music = camera.GetComponent<AudioSource>();
        if (music != null)
        {
            music.mute = !MusicOn;
        }
    }
}
