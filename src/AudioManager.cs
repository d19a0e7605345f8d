using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance { get; private set; }

    public AudioClip PopupClip;
    public AudioSource MyAudioSource;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Plays at volume times the sound volume setting, and nothing while sound is off. Only
    /// FadeType.None exists, so the clip plays as it is.
    /// </summary>
    public void PlaySound(AudioClip clip, AudioPlayer.FadeType fadeType, float volume)
    {
        if (!(bool)Settings.Local.IsSoundOn.Value)
            return;

        MyAudioSource.PlayOneShot(clip, volume * (float)Settings.Local.SoundVolume.Value);
    }
}
