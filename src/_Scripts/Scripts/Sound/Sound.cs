using UnityEngine;

/// <summary>
/// Звуки игры: клипы ControllerSound, громкость из настроек
/// </summary>
public static class Sound
{
    private static AudioSource source;


    /// <summary>
    /// Проиграть звук
    /// </summary>
    public static void Play(SoundBase sound)
    {
        Play(sound, 1f);
    }


    /// <summary>
    /// Проиграть звук с множителем громкости
    /// </summary>
    public static void Play(SoundBase sound, float volumeScale)
    {
        if (ControllerSound._this != null)
        {
            Source.PlayOneShot(ControllerSound._this.soundBase[(int)sound], volumeScale);
        }
    }


    /// <summary>
    /// Громкость звуков
    /// </summary>
    public static float SetVolume
    {
        set
        {
            Source.volume = value;
        }
    }


    private static AudioSource Source
    {
        get
        {
            if (source == null)
            {
                GameObject go = new GameObject("Sound");
                Object.DontDestroyOnLoad(go);
                source = go.AddComponent<AudioSource>();
                source.volume = Profile.Settings.VolumeSound;
            }
            return source;
        }
    }
}
