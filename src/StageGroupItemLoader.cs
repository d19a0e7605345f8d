/*
 * Shows one team's row in the group-stage table. Init needs MyTeam to be set first; it loads the
 * flag, writes the name, wins, losses and group points, and resets every colour to its default.
 * Highlight swaps the background and all four texts to the highlight colours, so it must run after
 * Init, since Init would overwrite those colours.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageGroupItemLoader : MonoBehaviour
{
    public Color DefaultBgColor;
    public Color HighlightBgColor;
    public Color DefaultTextColor;
    public Color HighlightTextColor;
    public Image MyImage;
    public Button MyButton;
    public Image Flag;
    public Text Name;
    public Transform StatsGroup;
    public Text W;
    public Text L;
    public Text P;

    public Team MyTeam { get; set; }
    public Group MyGroup { get; set; }

    public void Init()
    {
        Flag.sprite = Resources.Load<Sprite>(Settings.Constants.FlagsPath + MyTeam.Id);

        Name.text = MyTeam.Name;
        // Concatenating with "" turns each count into text; for example, a WinCount of 3 shows as
        // "3".
        W.text = "" + MyTeam.WinCount;
        L.text = "" + MyTeam.LoseCount;
        P.text = "" + MyTeam.GroupPointCount;

        MyImage.color = DefaultBgColor;
        Name.color = DefaultTextColor;
        W.color = DefaultTextColor;
        L.color = DefaultTextColor;
        P.color = DefaultTextColor;
    }

    public void Highlight()
    {
        MyImage.color = HighlightBgColor;
        Name.color = HighlightTextColor;
        W.color = HighlightTextColor;
        L.color = HighlightTextColor;
        P.color = HighlightTextColor;
    }
}
