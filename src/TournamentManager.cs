using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the tournaments and groups read from the data files, and the user's choices among them.
/// </summary>
public class TournamentManager : MonoBehaviour
{
    [System.Serializable]
    public class TournamentList
    {
        public List<Tournament> Tournaments;
    }

    [System.Serializable]
    public class GroupList
    {
        public List<Group> Groups;
    }

    public List<Tournament> AllTournaments { get; private set; }
    public List<Group> MyGroups { get; private set; }

    public Tournament MyTournament { get; set; }
    public Group MyGroup { get; set; }
    public Team MyTeam { get; set; }

    /// <summary>
    /// The user starts in the first team of the first group until a team is selected.
    /// </summary>
    private void Awake()
    {
        string tournamentsJson = Resources.Load<TextAsset>(Settings.Constants.TournamentDataPath).text;
        AllTournaments = JsonUtility.FromJson<TournamentList>(tournamentsJson).Tournaments;

        string teamsJson = Resources.Load<TextAsset>(Settings.Constants.TeamDataPath).text;
        MyGroups = JsonUtility.FromJson<GroupList>(teamsJson).Groups;

        MyGroup = MyGroups[0];
        MyTeam = MyGroup.Teams[0];
    }

    /// <summary>
    /// The matches of the user's group, teams paired in order (0 v 1, 2 v 3, ...); the user's match
    /// has HasUser and IsTracking set. Each call builds new matches.
    /// </summary>
    public List<FootballMatch> CurMatches
    {
        get
        {
            List<FootballMatch> matches = new List<FootballMatch>();
            for (int i = 0; i + 1 < MyGroup.Teams.Count; i += 2)
            {
                FootballMatch match = new FootballMatch();
                match.TeamA = MyGroup.Teams[i];
                match.TeamB = MyGroup.Teams[i + 1];
                match.HasUser = match.IsTracking = match.TeamA == MyTeam || match.TeamB == MyTeam;
                matches.Add(match);
            }
            return matches;
        }
    }

    public bool IsRequiredCupEnough(int cup)
    {
        return ProfileManager.Instance.CurProfile.Cup >= cup;
    }
}
