/*
 * Builds the group-stage screen. IEInit instantiates the StageGroup prefab under GroupHolder,
 * names it after the current group, and waits for that object's own IEInit coroutine to finish. It
 * then rebuilds MatchesHolder with one GroupMatchInfoLoader row per match in CurMatches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GroupStageLoader : StageLoader
{
    public Transform GroupHolder;
    public Transform MatchesHolder;

    private StageGroupLoader _groupLoader;
    private List<GroupMatchInfoLoader> _matchInfoLoaders = new List<GroupMatchInfoLoader>();

    public IEnumerator IEInit()
    {
        GameObject groupObj = Instantiate(PrefabPool.Instance.StageGroup);
        groupObj.name = ControlCenter.Instance.MyTournamentManager.MyGroup.Name;
        groupObj.transform.SetParent(GroupHolder, false);

        _groupLoader = groupObj.GetComponent<StageGroupLoader>();
        yield return StartCoroutine(_groupLoader.IEInit());

        LoadMatchesInfo();
    }

    private void LoadMatchesInfo()
    {
        if (MatchesHolder.childCount > 0)
        {
            foreach (Transform child in MatchesHolder)
            {
                Destroy(child.gameObject);
            }
        }

        foreach (FootballMatch match in ControlCenter.Instance.MyTournamentManager.CurMatches)
        {
            GameObject groupMatchInfoObj = Instantiate(PrefabPool.Instance.GroupMatchInfoPrefab);
            groupMatchInfoObj.transform.SetParent(MatchesHolder, false);
            GroupMatchInfoLoader loader = groupMatchInfoObj.GetComponent<GroupMatchInfoLoader>();
            // MyMatch is assigned before Init because Init reads the teams and scores from it.
            loader.MyMatch = match;
            loader.Init();
            _matchInfoLoaders.Add(loader);
        }
    }
}
