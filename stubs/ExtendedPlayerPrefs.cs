// Stand-in for the ExtendedPlayerPrefs helper (outside code): its calls are PlayerPrefs' own.
public class ExtendedPlayerPrefs : UnityEngine.PlayerPrefs { }
