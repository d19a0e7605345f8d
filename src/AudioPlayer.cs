/*
 * Holds only the fade-type enum that AudioManager.PlaySound takes.
 */
using UnityEngine;

public class AudioPlayer
{
    public enum FadeType
    {
        None
    }
}
