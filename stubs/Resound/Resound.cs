// Stand-in for the Resound sound library: one music track and one-shot sound effects, played
// through the engine stand-in's AudioSource from the clips in Resources.
using UnityEngine;

public static class Resound
{
    static AudioSource music, effects;

    /// <summary>Loops the clip as the one music track, in place of the one before.</summary>
    public static void PlayMusic(string name)
    {
        var clip = Load(name);
        if (clip == null) return;
        Sources();
        music.clip = clip;
        music.Play();
    }

    /// <summary>Plays the clip once over the music.</summary>
    public static void PlaySFX(string name)
    {
        var clip = Load(name);
        if (clip == null) return;
        Sources();
        effects.PlayOneShot(clip);
    }

    static AudioClip Load(string name)
    {
        var clip = Resources.Load<AudioClip>(name);
        if (clip == null) Debug.LogError("Resound: no sound named " + name);
        return clip;
    }

    static void Sources()
    {
        if (music != null) return;
        var go = new GameObject("Resound");
        music = go.AddComponent<AudioSource>();
        music.loop = true;
        effects = go.AddComponent<AudioSource>();
    }
}
