/*
 * A lazily created shared instance that switches MusicController between menu and in-game music.
 * It pauses every playing AudioSource and remembers those sources so that playAllSound restarts
 * exactly them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives the music on Main and silences or resumes every playing sound.
/// </summary>
public class SoundManager
{
    private static SoundManager _instance;

    private readonly List<AudioSource> _paused = new List<AudioSource>();

    public static SoundManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new SoundManager();
            return _instance;
        }
    }

    public UISoundController UiSoundController { get { return UISoundController.Instance; } }

    public void Init()
    {
        setInGameMusic(false);
    }

    public void setInGameMusic(bool ingame)
    {
        // The controller is looked up on each call, so one must exist in a loaded scene, or the
        // next line throws.
        MusicController music = Object.FindObjectOfType<MusicController>();
        if (ingame)
            music.setInGameMusic();
        else
            music.setMenuMusic();
    }

    public void stopAllSound()
    {
        foreach (AudioSource source in Object.FindObjectsOfType<AudioSource>())
        {
            if (source.isPlaying)
            {
                source.Pause();
                // Only sources that were playing are remembered, so ones that were already stopped
                // stay silent on resume.
                _paused.Add(source);
            }
        }
    }

    public void playAllSound()
    {
        foreach (AudioSource source in _paused)
        {
            // Skips sources destroyed since the pause, for example after a scene change.
            if (source != null)
                source.Play();
        }
        _paused.Clear();
    }
}
