using UnityEngine;

/// <summary>
/// One match between two teams; HasUser marks the match the user plays in.
/// </summary>
public class FootballMatch
{
    public Team TeamA { get; set; }
    public Team TeamB { get; set; }
    public int ScoreA { get; set; }
    public int ScoreB { get; set; }
    public bool HasUser { get; set; }
    public bool IsTracking { get; set; }
}
