/*
 * Fills a list with one selection group per tournament group and keeps one selected team item
 * across all the groups. Each group gets RootLoader so its clicks come back to SelectItem, which
 * moves the highlight and passes the group and team to the control center.
 */
using System.Collections;
using UnityEngine;

public class TeamsPnlLoader : MonoBehaviour
{
    public Transform Content;

    #region Properties

    public SelectionGroupItemLoader MySelectionGroupItemLoader { get; set; }

    #endregion

    #region Methods

    public IEnumerator IEInit()
    {
        foreach (var group in ControlCenter.Instance.MyTournamentManager.MyGroups)
        {
            var groupObj = Instantiate(PrefabPool.Instance.SelectionGroup);
            groupObj.name = group.Name;
            groupObj.transform.SetParent(Content, false);

            var loader = groupObj.GetComponent<SelectionGroupLoader>();
            loader.MyGroup = group;
            loader.RootLoader = this;
            loader.Init();
        }

        yield return null;
    }

    public void SelectItem(SelectionGroupItemLoader loader)
    {
        // The old highlight is cleared before the new one is set, so picking the same item again
        // still leaves it selected.
        if (MySelectionGroupItemLoader != null)
            MySelectionGroupItemLoader.Deselect();

        MySelectionGroupItemLoader = loader;
        MySelectionGroupItemLoader.Select();
        ControlCenter.Instance.SelectTeam(loader.MyGroup, loader.MyTeam);	
    }

    #endregion
}
