/*
 * Opens match screens and checks what they render: the group table, match rows and scoreboard of
 * the user's match, knockout brackets, row score colors, and the pause and quit flows. Screen
 * flattens the rendered tree into one string, so a row and its children can be matched by one
 * substring. StartMatch is the shared setup, but the first test repeats its steps by hand because
 * it changes a team's flag between picking the team and opening the match.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests : SceneTest
{
    /// <summary>
    /// The screen with each line trimmed and lines joined by "|", so rows can be matched with
    /// the lines under them.
    /// </summary>
    private static string Screen(GameObject canvas)
    {
        // Trimming removes the indentation before joining. A row "[France] (yellow)" followed by
        // an indented "Flag (white)" becomes "[France] (yellow)|Flag (white)", so one assertion
        // checks the row and the order of its children.
        return string.Join("|", Player.Show(canvas).Split('\n').Select(line => line.Trim()));
    }

    private static GameObject StartMatch()
    {
        GameObject canvas = StartScene();
        Click(canvas, "Switzerland");
        Click(canvas, "MatchBtn");
        Host.Step(0.02f);
        return canvas;
    }

    [Fact]
    public void MatchShowsGroupTableMatchRowsAndScoreboardOfTheUsersMatch()
    {
        GameObject canvas = StartScene();
        Click(canvas, "Switzerland");
        // This is set after the team is picked and before the match opens, so the table is built
        // with it. The assertions expect France's row in yellow while the user's Switzerland row
        // stays white.
        ControlCenter.Instance.MyTournamentManager.MyGroup.Teams[0].IsQualified = true;
        Click(canvas, "MatchBtn");
        Host.Step(0.02f);
        string screen = Screen(canvas);

        Assert.Contains("GroupTitle: Group A", screen);
        Assert.Contains("[France] (yellow)|Flag (white)|Name: France|W: 0|L: 0|P: 0", screen);
        Assert.Contains("[Switzerland] (white)", screen);
        // The France match row is white, and the Albania row, which holds the user's Switzerland,
        // is yellow. Scores start at 0 in white, the draw color, and the scoreboard shows Albania
        // against Switzerland.
        Assert.Contains("GroupMatchInfoPrefab(Clone) (white)|FlagA (white)|NameA: FRA|"
            + "ScoreA: <color='white'> 0</color>", screen);
        Assert.Contains("GroupMatchInfoPrefab(Clone) (yellow)|FlagA (white)|NameA: ALB", screen);
        Assert.Contains("LeftName: ALB|RightName: SUI|LeftScore: 0|RightScore: 0", screen);
    }

    [Fact]
    public void ScoreboardCountsGoalsFillsKickSlotsInOrderAndResetsAndInitStartsOver()
    {
        StartMatch();
        TopMenuLoader top = (TopMenuLoader)UnityEngine.Object.FindObjectOfType(typeof(TopMenuLoader));

        // These are a goal and a miss on the left and a goal on the right. Scores count only
        // goals, so the left score is 1. Each kick fills the next empty slot of its holder with a
        // green or red icon, which leaves left slot 2 empty.
        top.UpdateScore(TopMenuLoader.Position.Left, true);
        top.UpdateScore(TopMenuLoader.Position.Left, false);
        top.UpdateScore(TopMenuLoader.Position.Right, true);
        Host.Step(0.02f);

        Assert.Equal("1", top.LeftScore.text);
        Assert.Equal("1", top.RightScore.text);
        Assert.Equal("GreenKickIcon(Clone)", top.LeftHolder.GetChild(0).GetChild(0).name);
        Assert.Equal("RedKickIcon(Clone)", top.LeftHolder.GetChild(1).GetChild(0).name);
        Assert.Equal(0, top.LeftHolder.GetChild(2).childCount);
        Assert.Equal("GreenKickIcon(Clone)", top.RightHolder.GetChild(0).GetChild(0).name);

        // Clears every slot in both holders, so the next kick lands in slot 0 again.
        top.ResetKickIcons();
        Host.Step(0.02f);
        Assert.All(top.LeftHolder.Cast<Transform>().Concat(top.RightHolder.Cast<Transform>()),
            slot => Assert.Equal(0, slot.childCount));

        top.UpdateScore(TopMenuLoader.Position.Right, false);
        Assert.Equal("RedKickIcon(Clone)", top.RightHolder.GetChild(0).GetChild(0).name);

        // Init with France against Romania swaps the names, zeroes both scores and clears the
        // slots. The next goal then reads 1, which shows the old score was not carried over.
        top.Init(ControlCenter.Instance.MyTournamentManager.CurMatches[0]);
        Host.Step(0.02f);
        Assert.Equal("FRA|ROU|0|0", string.Join("|", top.LeftName.text, top.RightName.text,
            top.LeftScore.text, top.RightScore.text));
        Assert.Equal(0, top.RightHolder.GetChild(0).childCount);
        top.UpdateScore(TopMenuLoader.Position.Left, true);
        Assert.Equal("1", top.LeftScore.text);
    }

    [Theory]
    [InlineData("KnockoutR16Prefab")]
    [InlineData("KnockoutQuarterFinalsPrefab")]
    [InlineData("KnockoutSemiFinalsPrefab")]
    [InlineData("KnockoutFinalPrefab")]
    public void KnockoutBracketShowsOneRowPerMatchWithTheUsersHighlighted(string prefabName)
    {
        GameObject canvas = StartScene();
        Click(canvas, "Switzerland");
        // The prefab is read through reflection by field name. Each InlineData name must therefore
        // be a public instance field of PrefabPool, or GetField returns null and the test fails.
        GameObject prefab = (GameObject)typeof(PrefabPool).GetField(prefabName).GetValue(PrefabPool.Instance);
        GameObject bracket = UnityEngine.Object.Instantiate(prefab);
        bracket.transform.SetParent(ControlCenter.Instance.ScreenHolder, false);
        // The loader is held as dynamic so Init and Window resolve on the component's runtime
        // type.
        dynamic loader = bracket.GetComponent<StageLoader>();

        // A second Init clears the window first, so the rows are not doubled.
        loader.Init();
        loader.Init();
        Host.Step(0.02f);

        Transform window = loader.Window;
        // Every stage shows exactly two rows after the double Init: France's in white and
        // Albania's, with the user's match, in yellow.
        Assert.Equal(2, window.childCount);
        string screen = Screen(canvas);
        Assert.Contains("KnockoutMatchInfoPrefab(Clone) (white)|FlagA (white)|NameA: FRA|"
            + "ScoreA: <color='white'> 0</color>", screen);
        Assert.Contains("KnockoutMatchInfoPrefab(Clone) (yellow)|FlagA (white)|NameA: ALB", screen);
    }

    [Fact]
    public void PauseStopsTimeAndResumeClosesInGameSettings()
    {
        GameObject canvas = StartMatch();

        // Pausing stops time and opens in-game settings with Resume and Quit but no close button,
        // unlike the home settings.
        Click(canvas, "PauseBtn");
        string screen = Screen(canvas);
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("[ResumeBtn]", screen);
        Assert.Contains("[QuitBtn]", screen);
        Assert.DoesNotContain("[CloseButton]", screen);

        Click(canvas, "ResumeBtn");
        Host.Run(0.2f);
        Assert.DoesNotContain("Popup", Screen(canvas));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void QuitTwiceConfirmsThenEndsMatchWithAdAndReturnsToMenu()
    {
        int ended = 0;
        Action onEnd = () => ended++;
        // The event is static, so the handler is removed in finally to keep it from counting match
        // ends in later tests.
        EventManager.EndMatch += onEnd;
        try
        {
            GameObject canvas = StartMatch();
            Click(canvas, "PauseBtn");

            // The first Quit only shows a confirmation, still fully opaque after 1 s, and the
            // match does not end.
            Click(canvas, "QuitBtn");
            Host.Run(1f);
            Assert.Contains("Message: Press Quit again to leave the match", Screen(canvas));
            Transform message = CanvasManager.Instance.MessageHolder.GetChild(0);
            Assert.Equal(1f, message.GetComponent<CanvasGroup>().alpha);
            Assert.Equal(0, ended);

            // The second Quit ends the match once, prints an interstitial, returns to the menu
            // with no popup or scoreboard, and restarts time.
            Click(canvas, "QuitBtn");
            Host.Run(0.5f);
            string screen = Screen(canvas);
            Assert.Equal(1, ended);
            Assert.Contains("(ad: interstitial shown)", Output.ToString());
            Assert.Contains("[Euro 2016] (white)", screen);
            Assert.DoesNotContain("Popup", screen);
            Assert.DoesNotContain("LeftScore", screen);
            Assert.Equal(1f, Time.timeScale);
        }
        finally
        {
            EventManager.EndMatch -= onEnd;
        }
    }

    [Fact]
    public void MatchRowScoresAreGreenForWinnerRedForLoserWhiteForDraw()
    {
        StartMatch();
        GameObject knockout = UnityEngine.Object.Instantiate(PrefabPool.Instance.KnockoutMatchInfoPrefab);
        knockout.transform.SetParent(ControlCenter.Instance.ScreenHolder, false);
        // The on-screen group row and a new knockout row share one loop, and dynamic lets it call
        // UpdateScore on either type.
        var rows = new Component[]
        {
            (GroupMatchInfoLoader)UnityEngine.Object.FindObjectOfType(typeof(GroupMatchInfoLoader)),
            knockout.GetComponent<KnockoutMatchInfoLoader>()
        };

        foreach (dynamic row in rows)
        {
            Assert.True(row.ScoreA.supportRichText && row.ScoreB.supportRichText);
            // A 3:1 score makes A green and B red, 2:4 does the reverse, and 2:2 makes both white.
            // Each score keeps a leading space inside its color tag, and the tags render only
            // because rich text is on.
            row.UpdateScore(3, 1);
            Assert.Equal("<color='green'> 3</color>|<color='red'> 1</color>", row.ScoreA.text + "|" + row.ScoreB.text);
            row.UpdateScore(2, 4);
            Assert.Equal("<color='red'> 2</color>|<color='green'> 4</color>", row.ScoreA.text + "|" + row.ScoreB.text);
            row.UpdateScore(2, 2);
            Assert.Equal("<color='white'> 2</color>|<color='white'> 2</color>", row.ScoreA.text + "|" + row.ScoreB.text);
        }
    }
}
