using UnityEngine;

public class MatchLoader : MonoBehaviour
{
    public static MatchLoader Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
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
