/*
 * Plays background music on one lazily created AudioSource and effects on another, and both
 * sources survive scene loads. Volumes are kept as 0–100 integers and scaled to Unity's 0–1 range
 * when applied. The music volume is also multiplied by the relative factor of the last PlayBGM
 * call, so a later BGMVolume change keeps that factor.
 */
using UnityEngine;

/// <summary>
/// The game's sound output: one looping background music source and one source for effects.
/// Volumes go from 0 to 100 (the settings' steps times ten).
/// </summary>
public static class AudioManager
{
    /// <summary>
    /// Read once, when the class is first used, so a setting of 7 starts at 70.
    /// </summary>
    private static int bgmVolume = GameConfig.systemConfig.BGMVolume * 10;
    private static int seVolume = GameConfig.systemConfig.SEVolume * 10;
    private static float bgmRelativeVolume = 1f;
    private static AudioSource bgmSource;
    private static AudioSource seSource;

    public static int BGMVolume
    {
        get => bgmVolume;
        set
        {
            bgmVolume = value;
            if (bgmSource != null)
            {
                // For example, 70 with a relative factor of 0.5 gives 0.35.
                bgmSource.volume = bgmVolume / 100f * bgmRelativeVolume;
            }
        }
    }

    public static int SEVolume
    {
        get => seVolume;
        // No source is touched here, because PlaySE reads the value again at each shot.
        set => seVolume = value;
    }

    public static void PlayBGM(AudioClip clip, bool loop = true, float relativeVolume = 1f)
    {
        AudioSource source = getSource(ref bgmSource, "BGM");
        bgmRelativeVolume = relativeVolume;
        source.clip = clip;
        source.loop = loop;
        source.volume = bgmVolume / 100f * relativeVolume;
        source.Play();
    }

    public static void StopBGM()
    {
        if (bgmSource != null)
        {
            bgmSource.Stop();
        }
    }

    public static void PlaySE(AudioClip clip)
    {
        // Nothing plays for a null clip or a zero volume, and no source is created in that case.
        if (clip != null && seVolume > 0)
        {
            getSource(ref seSource, "SE").PlayOneShot(clip, seVolume / 100f);
        }
    }

    private static AudioSource getSource(ref AudioSource source, string name)
    {
        if (source == null)
        {
            GameObject obj = new GameObject("Audio" + name);
            // The object survives scene loads, so one source serves the whole game. The ref
            // parameter writes the new source back into the caller's field.
            Object.DontDestroyOnLoad(obj);
            source = obj.AddComponent<AudioSource>();
        }
        return source;
    }
}
