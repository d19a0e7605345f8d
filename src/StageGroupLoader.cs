/*
 * The IEInit coroutine rebuilds the group table under Mid from TournamentManager.MyGroup. It
 * creates one StageGroupItem per team with its button disabled, and highlights qualified teams. It
 * then titles the table "Group " plus the group name and yields once, so GroupStageLoader resumes
 * only after that yield.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class StageGroupLoader : MonoBehaviour
{
    public Transform Top;
    public Image TopBg;
    public Text GroupTitle;
    public Transform StatsTitles;

    public Transform Mid;

    private string _groupName;

    public IEnumerator IEInit()
    {
        if (Mid.childCount > 0)
        {
            foreach (Transform item in Mid)
            {
                Destroy(item.gameObject);
            }
        }
        
        TournamentManager tournamentManager = ControlCenter.Instance.MyTournamentManager;
        foreach (Team team in tournamentManager.MyGroup.Teams)
        {
            GameObject groupItemObj = Instantiate(PrefabPool.Instance.StageGroupItem);
            groupItemObj.name = team.Name;
            groupItemObj.transform.SetParent(Mid, false);

            StageGroupItemLoader loader = groupItemObj.GetComponent<StageGroupItemLoader>();
            loader.MyTeam = team;
            loader.MyGroup = tournamentManager.MyGroup;
            loader.MyButton.enabled = false;
            loader.Init();

            if(loader.MyTeam.IsQualified)
            {
                // Highlight comes after Init because Init resets every colour to its default.
                loader.Highlight();
            }

            // Every item shares the same MyGroup, so the last assignment wins. With no teams, the
            // name stays null and the title reads "Group ".
            _groupName = loader.MyGroup.Name;
        }

        GroupTitle.text = "Group " + _groupName;
        GroupTitle.alignment = TextAnchor.MiddleLeft;
        yield return null;
    }
}
