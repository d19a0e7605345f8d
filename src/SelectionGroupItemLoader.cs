/*
 * Shows one selectable team row. Init needs MyTeam and RootLoader to be set first; it shows the
 * flag and name in the default colours and makes a click pass this item to RootLoader.SelectItem.
 * Select and Deselect swap the background and text colours.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectionGroupItemLoader : MonoBehaviour
{
    public Color DefaultBgColor;
    public Color SelectBgColor;
    public Color DefaultTextColor;
    public Color SelectTextColor;
    public Image MyImage;
    public Button MyButton;
    public Image Flag;
    public Text Name;

    public TeamsPnlLoader RootLoader { get; set; }
    public Team MyTeam { get; set; }
    public Group MyGroup { get; set; }

    public void Init()
    {
        MyImage.color = DefaultBgColor;

        Flag.sprite = Resources.Load<Sprite>(Settings.Constants.FlagsPath + MyTeam.Id);

        Name.text = MyTeam.Name;
        Name.color = DefaultTextColor;

        // Call Init only once per item, because each call adds one more click listener.
        MyButton.onClick.AddListener(() =>
        {
            Debug.Log("Team: " + MyTeam.Name + " ID " + MyTeam.Id);
            RootLoader.SelectItem(this);
        });
    }

    public void Select() 
    {
        MyImage.color = SelectBgColor;
        Name.color = SelectTextColor;
    }

    public void Deselect()
    {
        MyImage.color = DefaultBgColor;
        Name.color = DefaultTextColor;
    }
}
