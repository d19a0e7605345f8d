/*
 * A named list of teams, filled from the team data by JsonUtility.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Group
{
    public string Name;
    public List<Team> Teams;
}
