using UnityEngine;

public class MatchLoader : MonoBehaviour
{
    private static MatchLoader _instance;
    public static MatchLoader Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(MatchLoader)) as MatchLoader;
            }
            return _instance;
        }
    }

    /// <summary>
    /// Ends the match (AdsManager shows its ad on EndMatch) and goes back to the menu.
    /// </summary>
    public void QuitMatch()
    {
        EventManager.EndMatch.Invoke();
        ControlCenter.Instance.ChangeState(ControlCenter.State.SMMenu);
    }
}
