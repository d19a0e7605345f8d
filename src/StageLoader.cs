using UnityEngine;

/// <summary>
/// Base of the group and knockout stage loaders.
/// </summary>
public class StageLoader : MonoBehaviour
{
    /// <summary>
    /// Clears the window and builds one knockout row per current match.
    /// </summary>
    protected void InitKnockoutMatchInfo(Transform window)
    {
        foreach (Transform child in window)
        {
            Destroy(child.gameObject);
        }

        foreach (FootballMatch match in ControlCenter.Instance.MyTournamentManager.CurMatches)
        {
            GameObject knockoutMatchInfoObj = Instantiate(PrefabPool.Instance.KnockoutMatchInfoPrefab);
            knockoutMatchInfoObj.transform.SetParent(window, false);
            KnockoutMatchInfoLoader loader = knockoutMatchInfoObj.GetComponent<KnockoutMatchInfoLoader>();
            loader.MyMatch = match;
            loader.Init();
        }
    }
}
