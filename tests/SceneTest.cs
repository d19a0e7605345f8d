using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, empty PlayerPrefs and normal time; what the game prints
/// (sounds, ads) is caught in Output.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly StringWriter Output = new StringWriter();
    private readonly TextWriter _console = Console.Out;
    private readonly string _prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

    protected SceneTest()
    {
        Host.UsePlayerPrefsFile(_prefs);
        Host.Reset();
        Console.SetOut(Output);
    }

    /// <summary>
    /// Builds the example's scene, sends the launch resume and runs the first frame, as the start does.
    /// </summary>
    protected static GameObject StartScene()
    {
        GameObject canvas = SceneBuilder.Build();
        Host.Broadcast("OnApplicationPause", false);
        Host.Step(0.02f);
        return canvas;
    }

    protected static void Click(GameObject canvas, string path)
    {
        Assert.True(Player.Click(canvas, path), "no button at " + path);
        Host.Step(0.02f);
    }

    /// <summary>
    /// Restarts the game on the same PlayerPrefs file, as a player reopening the app.
    /// </summary>
    protected void Restart()
    {
        Host.Reset();
        Host.UsePlayerPrefsFile(_prefs);
    }

    public void Dispose()
    {
        Console.SetOut(_console);
        Host.Reset();
        File.Delete(_prefs);
    }
}
