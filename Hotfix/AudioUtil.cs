using UnityEngine;

/// <summary>
/// Plays the game's sounds by id: background music and sound effects.
/// </summary>
public class AudioUtil : Singleton<AudioUtil>
{
    public void PlayBGM(int id, bool loop = true, bool preload = false, float relativeVolume = 1f)
    {
        var clip = ResourceManager.Instance.LoadAsset($"assets/res/audio/bgm/{id}.ogg", typeof(AudioClip)) as AudioClip;
        AudioManager.PlayBGM(clip, loop, relativeVolume);
    }

    public void PlaySE(int id)
    {
        var clip = ResourceManager.Instance.LoadAsset($"assets/res/audio/se/{id}.ogg", typeof(AudioClip)) as AudioClip;
        AudioManager.PlaySE(clip);
    }
}
