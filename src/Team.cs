using UnityEngine;

/// <summary>
/// A team read from the data file; its results are kept at run time.
/// </summary>
[System.Serializable]
public class Team
{
    public string Id;
    public string Name;

    public int WinCount { get; set; }
    public int LoseCount { get; set; }
    public int GroupPointCount { get; set; }
    public bool IsQualified { get; set; }
}
