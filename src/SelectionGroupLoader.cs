/*
 * Builds one group's column on the team-selection screen. MyGroup and RootLoader must be set
 * before Init is called. Init clears the old rows under Mid, sets the title to "GROUP" plus the
 * group name, and creates a SelectionGroupItem for each team.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionGroupLoader : MonoBehaviour
{
    public Transform Top;
    public Image TopBg;
    public Text GroupTitle;

    public Transform Mid;

    public TeamsPnlLoader RootLoader { get; set; }
    public Group MyGroup { get; set; }

    public void Init()
    {
        // Destroy is deferred until the end of the frame, so the old rows still sit under Mid
        // alongside the new ones until then.
        if (Mid.childCount > 0)
        {
            foreach (Transform child in Mid)
            {
                Destroy(child.gameObject);
            }
        }

        GroupTitle.text = "GROUP " + MyGroup.Name;

        foreach (Team team in MyGroup.Teams)
        {
            GameObject groupItemObj = Instantiate(PrefabPool.Instance.SelectionGroupItem);
            groupItemObj.name = team.Name;
            groupItemObj.transform.SetParent(Mid, false);

            SelectionGroupItemLoader loader = groupItemObj.GetComponent<SelectionGroupItemLoader>();
            loader.MyTeam = team;
            loader.MyGroup = MyGroup;
            // RootLoader is passed down before Init so the item's click handler can reach the
            // owning panel.
            loader.RootLoader = RootLoader;
            loader.Init();
        }

        GroupTitle.alignment = TextAnchor.MiddleCenter;
    }
}
