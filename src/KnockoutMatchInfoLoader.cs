/*
 * Fills one knockout match row from MyMatch, which must be set before Init is called. It loads
 * each team's flag from Resources at FlagsPath plus the team Id and shows that Id in upper case.
 * It then writes the scores and highlights the row when the match both HasUser and IsTracking.
 * Awake enables rich text so the colour tags render.
 */
using UnityEngine;
using UnityEngine.UI;

public class KnockoutMatchInfoLoader : MonoBehaviour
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
    public FootballMatch MyMatch { get; set; }

    public Transform LeftPoint;
    public Transform RightPoint;

    public int Mark { get; set; }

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
    /// The winner's score is tagged green and the loser's red, and equal scores are both white; for
    /// example, 0 and 3 render as a red 0 and a green 3.
    /// </summary>
    public void UpdateScore(int scoreA, int scoreB)
    {
        if (scoreA > scoreB)
        {
            ScoreA.text = "<color='green'> " + scoreA + "</color>";
            ScoreB.text = "<color='red'> " + scoreB + "</color>";
        }
        else if (scoreA < scoreB)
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

    /// <summary>
    /// This only sets the highlight colour; nothing in this class sets DefaultColor back.
    /// </summary>
    public void Highlight()
    {
        MyImage.color = HighlightColor;
    }
}
