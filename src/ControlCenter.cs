/*
 * Owns the TournamentManager copy and switches between the menu and match states. Each switch
 * destroys the current screens under ScreenHolder, instantiates the new state's screens there, and
 * starts each screen's IEInit on this object. The other methods record choices on the manager or
 * scale time.
 */
using UnityEngine;

/// <summary>
/// Runs the game's states: each state shows its screens under ScreenHolder.
/// </summary>
public class ControlCenter : MonoBehaviour
{
    public enum State
    {
        SMMenu,
        SMMatch
    }

    public Transform ScreenHolder;
    public TopMenuLoader TopMenu;

    private static ControlCenter _instance;
    public static ControlCenter Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(ControlCenter)) as ControlCenter;
            }
            return _instance;
        }
    }

    public TournamentManager MyTournamentManager { get; private set; }

    private void Awake()
    {
        // The TournamentManager copy is parented under this object, and its own Awake loads the
        // tournament and team data.
        GameObject managerObj = Instantiate(PrefabPool.Instance.TournamentManager);
        managerObj.transform.SetParent(transform, false);
        MyTournamentManager = managerObj.GetComponent<TournamentManager>();
    }

    private void Start()
    {
        // Start runs after Awake, so MyTournamentManager is set before the menu screens read it.
        ChangeState(State.SMMenu);
    }

    public void SelectTournament(Tournament tournament)
    {
        MyTournamentManager.MyTournament = tournament;
    }

    public void SelectTeam(Group group, Team team)
    {
        MyTournamentManager.MyGroup = group;
        MyTournamentManager.MyTeam = team;
    }

    public void Pause()
    {
        // A time scale of zero freezes scaled time while settings are open. Resume sets it back to
        // 1.
        Time.timeScale = 0;
        PopupUtils.LoadSettings(PopupSettingsLoader.InitType.InGame);
    }

    public void Resume()
    {
        Time.timeScale = 1;
    }

    /// <summary>
    /// Clears the screens and shows the state's: the tournament and team lists for the menu; the
    /// group stage and the scoreboard of the user's match for a match.
    /// </summary>
    public void ChangeState(State state)
    {
        foreach (Transform child in ScreenHolder)
        {
            // Destroy takes effect at the end of the frame, so the old screens still sit under
            // ScreenHolder while the new ones are added.
            Destroy(child.gameObject);
        }

        TopMenu.gameObject.SetActive(state == State.SMMatch);

        if (state == State.SMMenu)
        {
            // These coroutines run on ControlCenter rather than on the screens.
            StartCoroutine(AddScreen<TournamentPnlLoader>(PrefabPool.Instance.TournamentPnl).IEInit());
            StartCoroutine(AddScreen<TeamsPnlLoader>(PrefabPool.Instance.TeamsPnl).IEInit());
        }
        else
        {
            StartCoroutine(AddScreen<GroupStageLoader>(PrefabPool.Instance.GroupStage).IEInit());
            // Find returns null when no pair holds the user's team. For example, with five teams
            // the fifth team is never paired.
            TopMenu.Init(MyTournamentManager.CurMatches.Find(match => match.HasUser));
        }
    }

    private T AddScreen<T>(GameObject prefab) where T : Component
    {
        GameObject screenObj = Instantiate(prefab);
        screenObj.transform.SetParent(ScreenHolder, false);
        return screenObj.GetComponent<T>();
    }
}
