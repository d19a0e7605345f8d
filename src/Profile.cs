/*
 * Holds the player profile stored through ExtendedPlayerPrefs: score and cup as ints, and the
 * achieved and unlocked tournament ids as '/'-joined strings. The constructor loads all four
 * values. Score and Cup reach storage only when SaveScore or SaveCup is called. UnlockTournament
 * and AchieveTournament write their id string at once and update both the in-memory list and the
 * Tournament flag.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Profile
{
    public Profile() 
    {
        Score = ExtendedPlayerPrefs.GetInt("profile_score", 0);
        Cup = ExtendedPlayerPrefs.GetInt("profile_cup", 0);
        AchievedTournamentsIds = LoadAchievedTournamentsIds();
        UnlockedTournamentsIds = LoadUnlockedTournamentId();
    }

    public int Score { get; set; }
    public int Cup { get; set; }

    public List<string> AchievedTournamentsIds { get; set; }
    public List<string> UnlockedTournamentsIds { get; set; }

    public void SaveScore()
    {
        ExtendedPlayerPrefs.SetInt("profile_score", Score);
    }

    public void SaveCup()
    {
        ExtendedPlayerPrefs.SetInt("profile_cup", Cup);
    }

    public bool UnlockTournament(Tournament tournament)
    {
        Debug.Log("UnlockTournament: " + tournament.Name);
        // A tournament unlocks only once Score reaches RequiredScore, and the score is not spent
        // by unlocking.
        if (Score >= tournament.RequiredScore)
        {
            string ids = ExtendedPlayerPrefs.GetString("profile_unlocked_tournaments", string.Empty);
            if (!ids.Split('/').Contains(tournament.Id))
            {
                // Each id is appended after a slash: an empty store becomes "/t1", then "/t1/t2",
                // and splitting that on '/' gives "", "t1", "t2". The Contains check keeps the
                // stored string free of repeats.
                ids = ids + "/" + tournament.Id;
                ExtendedPlayerPrefs.SetString("profile_unlocked_tournaments", ids);
            }

            // The id is added to the list even when storage already held it, so repeated calls put
            // repeats in memory only.
            UnlockedTournamentsIds.Add(tournament.Id);
            tournament.IsUnlocked = true;
            Debug.Log("<color='green'>UnlockTournament: </color>" + tournament.Name + " is unlocked");
            return true;
        }
        return false;
    }

    List<string> LoadUnlockedTournamentId()
    {
        string data = ExtendedPlayerPrefs.GetString("profile_unlocked_tournaments", string.Empty);
        // Because of the leading slash, or an empty store, the list always starts with an
        // empty-string entry.
        return data.Split('/').ToList();
    }

    public void AchieveTournament(Tournament tournament)
    {
        string ids = ExtendedPlayerPrefs.GetString("profile_achieved_tournaments", string.Empty);
        if(!ids.Split('/').Contains(tournament.Id))
        {
            ids = ids + "/" + tournament.Id;
            ExtendedPlayerPrefs.SetString("profile_achieved_tournaments", ids);
        }

        AchievedTournamentsIds.Add(tournament.Id);
        tournament.IsAchieved = true;
        Debug.Log("<color='green'>AchieveTournament: </color>" + tournament.Name + " is achieved");
    }

    List<string> LoadAchievedTournamentsIds()
    {
        string data = ExtendedPlayerPrefs.GetString("profile_achieved_tournaments", string.Empty);
        return data.Split('/').ToList();
    }
}
