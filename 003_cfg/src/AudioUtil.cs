using UnityEngine;

/// <summary>
/// Plays the game's sounds by id. (Smallest form the login screen needs: background music.)
/// </summary>
public class AudioUtil : Singleton<AudioUtil>
{
    public void PlayBGM(int id, bool loop = true, bool preload = false, float relativeVolume = 1f)
    {
        var clip = ResourceManager.Instance.LoadAsset($"assets/res/audio/bgm/{id}.ogg", typeof(AudioClip)) as AudioClip;
        AudioManager.PlayBGM(clip, loop, relativeVolume);
    }
}
