using UnityEngine;

/// <summary>
/// Holds the current profile and takes spent score off it.
/// </summary>
public class ProfileManager : MonoBehaviour
{
    public static ProfileManager Instance { get; private set; }

    public Profile CurProfile { get; private set; }

    private void Awake()
    {
        Instance = this;
        CurProfile = new Profile();
    }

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
        CurProfile.Score -= amount;
        CurProfile.SaveScore();
    }
}
