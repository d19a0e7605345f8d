using UnityEngine;

/// <summary>
/// A tournament read from the data file; the flags are set from the profile at run time.
/// </summary>
[System.Serializable]
public class Tournament
{
    public string Id;
    public string Name;
    public int RequiredScore;
    public int RequiredCup;

    public bool IsUnlocked { get; set; }
    public bool IsAvailable { get; set; }
    public bool IsAchieved { get; set; }
}
