/*
 * Checks the start menu: the tournament rows with their cup, lock and dimmed states, unlocking
 * with score and keeping the unlock after restart, the message shown for a blocked tournament, and
 * team picks that set the user's group and current matches. Profile values are saved to
 * PlayerPrefs before StartScene, so the menu reads them when it is built. Row finds a list row by
 * its GameObject name, and Matches turns the current matches into strings for one equality check.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    private const string NotEnoughScore = "Message: Not enough score to unlock this tournament";
    private const string NotAvailable = "Message: This tournament is not available yet";

    private static TournamentManager Manager
    {
        get { return ControlCenter.Instance.MyTournamentManager; }
    }

    private static TournamentItemLoader Row(string name)
    {
        // Single fails the test when no row, or more than one row, has that name.
        return Object.FindObjectsOfType(typeof(TournamentItemLoader)).Cast<TournamentItemLoader>()
            .Single(row => row.name == name);
    }

    private static string[] Matches()
    {
        // Each entry reads "TeamA-TeamB HasUser IsTracking", for example "France-Romania True
        // True".
        return Manager.CurMatches
            .Select(m => m.TeamA.Name + "-" + m.TeamB.Name + " " + m.HasUser + " " + m.IsTracking)
            .ToArray();
    }

    [Fact]
    public void MenuOpensWithTournamentsAndTeams()
    {
        string screen = Player.Show(StartScene());

        Assert.Contains("[Euro 2016] (white)", screen);
        Assert.Contains("GroupTitle: GROUP A", screen);
        Assert.Contains("[Switzerland] (white)", screen);
        Assert.Equal("euro-2016", Manager.MyTournament.Id);
    }

    [Fact]
    public void TournamentListShowsAchievedOpenAndDimmedUnavailableRows()
    {
        // Copa America is achieved before the scene starts. Its row is white and shows the cup
        // icon, while Euro, not achieved, hides it.
        new Profile().AchieveTournament(new Tournament { Id = "copa-america-2016" });

        string screen = Player.Show(StartScene());

        Assert.Contains("[Euro 2016] (white)", screen);
        Assert.False(Row("Euro 2016").CupIcon.gameObject.activeSelf);
        Assert.Contains("[Copa America 2016] (white)\n", screen);
        Assert.True(Row("Copa America 2016").CupIcon.gameObject.activeSelf);
        // The row is grey at alpha 0.75 and shows a lock with the price 50.
        Assert.Contains("[World Cup 2018] (grey) alpha 0.75", screen);
        TournamentItemLoader worldCup = Row("World Cup 2018");
        Assert.True(worldCup.LockIcon.gameObject.activeSelf);
        Assert.Equal("50", worldCup.RequiredScore.text);
    }

    [Fact]
    public void ClickingAnUnlockedTournamentSelectsIt()
    {
        GameObject canvas = StartScene();

        Click(canvas, "Euro 2016");

        Assert.Contains("[Euro 2016] (yellow)", Player.Show(canvas));
        Assert.Equal("euro-2016", Manager.MyTournament.Id);
    }

    [Fact]
    public void UnlockingWithExactlyThePriceSpendsTheScoreAndIsKeptAfterRestart()
    {
        // A score of 20 is exactly Copa America's price, since 19 is refused in the next test.
        // Unlocking spends all of it and shows no shortfall message.
        var profile = new Profile { Score = 20 };
        profile.SaveScore();
        GameObject canvas = StartScene();
        Click(canvas, "Euro 2016");

        // The first click only unlocks the tournament, and the row stays white. The second click
        // selects it in yellow and deselects Euro.
        Click(canvas, "Copa America 2016");

        Assert.Equal(0, ProfileManager.Instance.CurProfile.Score);
        Assert.Contains("[Copa America 2016] (white)", Player.Show(canvas));
        Assert.False(Row("Copa America 2016").LockIcon.gameObject.activeSelf);
        Assert.DoesNotContain(NotEnoughScore, Player.Show(canvas));
        Click(canvas, "Copa America 2016");
        string screen = Player.Show(canvas);
        Assert.Contains("[Copa America 2016] (yellow)", screen);
        Assert.Contains("[Euro 2016] (white)", screen);
        Assert.Equal("copa-america-2016", Manager.MyTournament.Id);

        // After restart, both the unlock and the spent score are read back from the same
        // PlayerPrefs file.
        Restart();
        canvas = StartScene();

        Assert.Contains("[Copa America 2016] (white)", Player.Show(canvas));
        Assert.Equal(0, ProfileManager.Instance.CurProfile.Score);
    }

    [Fact]
    public void TooLittleScoreOrAnUnavailableTournamentShowsItsMessage()
    {
        var profile = new Profile { Score = 19 };
        profile.SaveScore();
        GameObject canvas = StartScene();

        // With 19 the click is refused: the message shows, the row stays grey and the score is
        // unchanged.
        Click(canvas, "Copa America 2016");

        string screen = Player.Show(canvas);
        Assert.Contains(NotEnoughScore, screen);
        Assert.Contains("[Copa America 2016] (grey)", screen);
        Assert.Equal(19, ProfileManager.Instance.CurProfile.Score);

        // The score of 19 is also below 50, but only the not-available message appears.
        // Availability is therefore checked before score.
        Click(canvas, "World Cup 2018");

        screen = Player.Show(canvas);
        Assert.Contains(NotAvailable, screen);
        Assert.DoesNotContain(NotEnoughScore, screen);
        Assert.Equal(19, ProfileManager.Instance.CurProfile.Score);
    }

    [Fact]
    public void ClickingATeamHighlightsItAndSelectsItsGroup()
    {
        GameObject canvas = StartScene();
        // Picking France and then England highlights only the last pick and moves the user to
        // group B.
        Click(canvas, "France");

        Click(canvas, "England");

        string screen = Player.Show(canvas);
        Assert.Contains("[England] (yellow)", screen);
        Assert.Contains("[France] (white)", screen);
        Assert.Equal("B", Manager.MyGroup.Name);
        Assert.Equal("England", Manager.MyTeam.Name);
    }

    [Fact]
    public void CurMatchesPairTheUsersGroupInOrderAndMarkTheUsersMatch()
    {
        GameObject canvas = StartScene();

        // The default pick places the user in France-Romania. Picking Russia switches to group B's
        // pairings, with England-Russia marked.
        Assert.Equal(new[] { "France-Romania True True", "Albania-Switzerland False False" }, Matches());

        Click(canvas, "Russia");

        Assert.Equal(new[] { "Wales-Slovakia False False", "England-Russia True True" }, Matches());
    }

    [Fact]
    public void CupEqualToTheRequirementMakesTheTournamentAvailable()
    {
        // One cup meets a requirement of 1 but not 2. World Cup is then grey with no alpha suffix
        // (the "\n" checks that), and a click reports the score shortfall, not unavailability.
        var profile = new Profile { Cup = 1 };
        profile.SaveCup();
        GameObject canvas = StartScene();

        Assert.True(Manager.IsRequiredCupEnough(1));
        Assert.False(Manager.IsRequiredCupEnough(2));
        TournamentItemLoader worldCup = Row("World Cup 2018");
        Assert.Contains("[World Cup 2018] (grey)\n", Player.Show(canvas));
        Assert.Equal("50", worldCup.RequiredScore.text);

        Click(canvas, "World Cup 2018");

        string screen = Player.Show(canvas);
        Assert.Contains(NotEnoughScore, screen);
        Assert.DoesNotContain(NotAvailable, screen);
    }
}
