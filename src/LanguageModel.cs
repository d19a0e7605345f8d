using UnityEngine;

/// <summary>
/// The messages of one language, read from its data file.
/// </summary>
[System.Serializable]
public class LanguageModel
{
    public string MessageConfirmQuitMatch;
    public string MsgTournamentNotAvailable;
    public string MsgTournamentNotEnoughScore;
}
