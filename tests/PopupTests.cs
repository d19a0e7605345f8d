/*
 * Covers the popup layer: home settings with music, sound and guide, timed messages, confirm
 * popups and the test panel switches. Popups and messages are children of PopupHolder and
 * MessageHolder, so child counts show what is open. Sounds are read from the captured Output, and
 * toggles are checked again after Restart to show they were saved.
 */
using UnityEngine;
using Xunit;

public class PopupTests : SceneTest
{
    [Fact]
    public void HomeSettingsToggleAndKeepMusicAndSoundAndOpenTheGuide()
    {
        GameObject canvas = StartScene();
        // Home settings have a close button but no Quit or Resume.
        Click(canvas, "SettingsBtn");
        string screen = Player.Show(canvas);
        Assert.DoesNotContain("QuitBtn", screen);
        Assert.DoesNotContain("ResumeBtn", screen);
        Assert.Contains("[CloseButton]", screen);

        Transform holder = CanvasManager.Instance.PopupHolder;
        Click(canvas, "GuideBtn");
        // The guide opens as a second popup above settings at index 1. Closing it leaves settings
        // open and plays the popup sound.
        PopupGuideLoader guide = holder.GetChild(1).GetComponent<PopupGuideLoader>();
        Assert.NotNull(guide);
        guide.CloseButton.onClick.Invoke();
        Host.Run(0.1f);
        Assert.Equal(1, holder.childCount);
        Assert.Contains("(sound: popup, volume 1)", Output.ToString());

        Click(canvas, "MusicBtn");
        Click(canvas, "SoundBtn");
        screen = Player.Show(canvas);
        Assert.Contains("MusicBtnText: Music: OFF", screen);
        Assert.Contains("SoundBtnText: Sound: OFF", screen);
        // Output is cleared so the next check sees only what closing prints. With sound off, no
        // popup sound is printed.
        Output.GetStringBuilder().Clear();
        Click(canvas, "CloseButton");
        Host.Run(0.1f);
        Assert.Equal(0, holder.childCount);
        Assert.DoesNotContain("(sound: popup", Output.ToString());

        Restart();
        Assert.False((bool)Settings.Local.IsMusicOn.Value);
        Assert.False((bool)Settings.Local.IsSoundOn.Value);
    }

    [Fact]
    public void MessageReplacesTheLastOneShowsAtOnceAndIsGoneAfterThreeSeconds()
    {
        GameObject canvas = StartScene();
        Transform holder = CanvasManager.Instance.MessageHolder;
        // The second message replaces the first instead of stacking and shows at full opacity,
        // with no alpha suffix.
        PopupUtils.LoadMessage("first");
        PopupUtils.LoadMessage("second");
        Host.Step(0.02f);
        Assert.Equal(1, holder.childCount);
        Assert.Contains("Message: second", Player.Show(canvas));
        Assert.DoesNotContain("alpha", Player.Show(holder.gameObject));

        // The message is still there at 2.5 s and gone by 3.2 s.
        Host.Run(2.5f);
        Assert.Equal(1, holder.childCount);
        Host.Run(0.7f);
        Assert.Equal(0, holder.childCount);
    }

    [Fact]
    public void ConfirmShowsInPopupHolderAndClosesAfterItsHideDelay()
    {
        GameObject canvas = StartScene();
        Transform holder = CanvasManager.Instance.PopupHolder;
        PopupUtils.LoadConfirm("Sure?");
        Assert.Contains("Message: Sure?", Player.Show(holder.gameObject));

        // The confirm popup survives the click's frame and is destroyed within 0.1 s.
        Click(canvas, "CloseButton");
        Assert.Equal(1, holder.childCount);
        Host.Run(0.1f);
        Assert.Equal(0, holder.childCount);
    }

    [Fact]
    public void PopupClosedWhileTimeIsStoppedIsDestroyedThatFrame()
    {
        GameObject canvas = StartScene();
        PopupUtils.LoadConfirm("Sure?");
        // With the time scale at 0, the popup is expected to be gone in the same frame as the
        // click.
        Time.timeScale = 0;

        Click(canvas, "CloseButton");

        Assert.Equal(0, CanvasManager.Instance.PopupHolder.childCount);
    }

    [Fact]
    public void TestPanelSwitchesToggleAreKeptAndHideAlwaysWinWhileSimulated()
    {
        GameObject canvas = StartScene();
        Click(canvas, "TestPanelBtn");
        // Simulation starts off. The first click turns it on and hides the always-win switch, and
        // the second click turns it off again.
        Click(canvas, "IMSBtn");
        Assert.DoesNotContain("IHAWBtn", Player.Show(canvas));
        Click(canvas, "IMSBtn");
        Click(canvas, "IHAWBtn");
        Click(canvas, "IKNSBtn");
        string screen = Player.Show(canvas);
        Assert.Contains("IMSText: Is match simulated: NO", screen);
        Assert.Contains("IHAWText: Is human always win: YES", screen);
        Assert.Contains("IKNSText: Is keeper never stupid: YES", screen);
        // This click turns simulation back on, so it is saved as true together with the other two
        // switches.
        Click(canvas, "IMSBtn");
        Assert.Contains("IMSText: Is match simulated: YES", Player.Show(canvas));

        Click(canvas, "TestPanelBtn");
        Assert.DoesNotContain("TestPanel(Clone)", Player.Show(canvas));
        Restart();
        Assert.True((bool)Settings.Local.IsMatchSimulated.Value);
        Assert.True((bool)Settings.Local.IsHumanAlwaysWin.Value);
        Assert.True((bool)Settings.Local.IsKeeperNeverStupid.Value);
    }
}
