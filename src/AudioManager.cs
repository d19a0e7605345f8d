using UnityEngine;

public class AudioManager : MonoBehaviour
{
    private static AudioManager _instance;
    public static AudioManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(AudioManager)) as AudioManager;
            }
            return _instance;
        }
    }

    public AudioClip PopupClip;
    public AudioSource MyAudioSource;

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
