/*
 * Keeps one Profile, created at wake. While enabled, it subtracts each DecreaseScore amount from
 * that profile's score and saves it.
 */
using UnityEngine;

/// <summary>
/// Holds the current profile and takes spent score off it.
/// </summary>
public class ProfileManager : MonoBehaviour
{
    private static ProfileManager _instance;
    public static ProfileManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(ProfileManager)) as ProfileManager;
            }
            return _instance;
        }
    }

    public Profile CurProfile { get; private set; }

    private void Awake()
    {
        CurProfile = new Profile();
    }

    /// <summary>
    /// Subscribing in OnEnable and unsubscribing in OnDisable stops a disabled or destroyed manager
    /// from receiving events.
    /// </summary>
    private void OnEnable()
    {
        EventManager.DecreaseScore += OnDecreaseScore;
    }

    private void OnDisable()
    {
        EventManager.DecreaseScore -= OnDecreaseScore;
    }

    private void OnDecreaseScore(int amount)
    {
        // For example, a score of 100 with an amount of 30 becomes 70. There is no floor at zero.
        CurProfile.Score -= amount;
        CurProfile.SaveScore();
    }
}
