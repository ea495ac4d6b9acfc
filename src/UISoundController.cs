/*
 * Plays the menus' button and scroll click clips through one shared instance, made on first
 * access; its single AudioSource is created on the first Play call, on a GameObject kept across
 * scene loads.
 */
using UnityEngine;

/// <summary>
/// The menus' click sounds, played on a source of their own that lives across scenes.
/// </summary>
public class UISoundController
{
    private static UISoundController _instance;

    private AudioSource _source;
    private readonly AudioClip _buttonSound = new AudioClip { name = "ButtonSound" };
    private readonly AudioClip _scrollSound = new AudioClip { name = "ScrollSound" };

    public static UISoundController Instance
    {
        get
        {
            if (_instance == null)
                _instance = new UISoundController();
            return _instance;
        }
    }

    private void Play(AudioClip clip)
    {
        // Unity's null check is also true once that GameObject is destroyed, so a new source is
        // then made.
        if (_source == null)
        {
            GameObject go = new GameObject("UISound");
            Object.DontDestroyOnLoad(go);
            _source = go.AddComponent<AudioSource>();
        }
        _source.clip = clip;
        _source.Play();
    }

    public void playButtonSound()
    {
        Play(_buttonSound);
    }

    public void playScrollSound()
    {
        Play(_scrollSound);
    }
}
