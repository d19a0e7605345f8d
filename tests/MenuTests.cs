using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void MenuOpensWithTournamentsAndTeams()
    {
        string screen = Player.Show(StartScene());

        Assert.Contains("[Euro 2016] (white)", screen);
        Assert.Contains("GroupTitle: GROUP A", screen);
        Assert.Contains("[Switzerland] (white)", screen);
        Assert.Contains("(ad: banner requested)", Output.ToString());
    }
}
