/*
 * Fills one group-stage match row from MyMatch, which must be set before Init is called. Init
 * loads each team's flag sprite from Resources at FlagsPath plus the team Id, and shows that Id in
 * upper case. It then writes the scores and highlights the row when the match both HasUser and
 * IsTracking. Awake turns on rich text so the colour tags written by UpdateScore render instead of
 * showing as plain text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GroupMatchInfoLoader : MonoBehaviour
{
    public Color DefaultColor;
    public Color HighlightColor;

    public Image MyImage;
    public Image FlagA;
    public Text NameA;
    public Text ScoreA;
    public Image FlagB;
    public Text NameB;
    public Text ScoreB;

    public FootballMatch MyMatch;
    public bool IsNext { get; set; }
    public bool IsDone { get; set; }

    private void Awake()
    {
        ScoreA.supportRichText = true;
        ScoreB.supportRichText = true;
    }

    public void Init()
    {
        FlagA.sprite = Resources.Load<Sprite>(Settings.Constants.FlagsPath + MyMatch.TeamA.Id);
        NameA.text = MyMatch.TeamA.Id.ToUpper();
               
        FlagB.sprite = Resources.Load<Sprite>(Settings.Constants.FlagsPath + MyMatch.TeamB.Id);
        NameB.text = MyMatch.TeamB.Id.ToUpper();

        UpdateScore(MyMatch.ScoreA, MyMatch.ScoreB);

        if (MyMatch.HasUser && MyMatch.IsTracking)
        {
            Highlight();
        }
    }

    /// <summary>
    /// The higher score is tagged green and the lower red, and a draw shows both in white; for
    /// example, 2 and 1 render as a green 2 and a red 1.
    /// </summary>
    public void UpdateScore(int scoreA, int scoreB)
    {
        if(scoreA > scoreB)
        {
            ScoreA.text = "<color='green'> " + scoreA + "</color>";
            ScoreB.text = "<color='red'> " + scoreB + "</color>";
        }
        else if(scoreA < scoreB)
        {
            ScoreA.text = "<color='red'> " + scoreA + "</color>";
            ScoreB.text = "<color='green'> " + scoreB + "</color>";
        }
        else
        {
            ScoreA.text = "<color='white'> " + scoreA + "</color>";
            ScoreB.text = "<color='white'> " + scoreB + "</color>";
        }
    }

    public void Highlight()
    {
        MyImage.color = HighlightColor;
    }
}
