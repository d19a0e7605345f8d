/*
 * Runs the scene on a background frame thread while the main thread reads console commands.
 * Building the scene, stepping a frame, applying a command and printing the screen each happen
 * while holding Gate, so the two threads never run scene code at the same time. Each command is
 * echoed, applied, and then given a settle period; the screen printed after that shows the
 * command's effect.
 */
using System;
using System.Globalization;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: builds the scene, runs frames in real time and reads a player's commands, one a line:
/// click PATH, wait SECONDS, pause, resume. After each, prints what the screen shows.
/// </summary>
public static class Program
{
    private static readonly object Gate = new object();

    public static void Main()
    {
        GameObject canvas;
        lock (Gate)
        {
            canvas = SceneBuilder.Build();
            // A phone sends this once at launch.
            Host.Broadcast("OnApplicationPause", false);
        }
        // IsBackground lets the process end once input runs out, since RunFrames never returns.
        var frames = new Thread(RunFrames) { IsBackground = true };
        frames.Start();
        Settle(canvas, 0.2f);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // The line splits into at most two parts, so a path with spaces stays whole: "click
            // A/B C" gives "click" and "A/B C".
            string[] words = line.Trim().Split(new[] { ' ' }, 2);
            string argument = words.Length > 1 ? words[1] : string.Empty;
            Console.WriteLine("> " + line.Trim());
            lock (Gate)
            {
                switch (words[0])
                {
                case "click":
                    if (!Player.Click(canvas, argument))
                        Console.WriteLine("no button at " + argument);
                    break;
                case "pause":
                    Host.Broadcast("OnApplicationPause", true);
                    break;
                case "resume":
                    Host.Broadcast("OnApplicationPause", false);
                    break;
                case "wait":
                    break;
                default:
                    Console.WriteLine("commands: click PATH, wait SECONDS, pause, resume");
                    break;
                }
            }
            // The wait argument is parsed with the invariant culture, so "1.5" waits 1.5 seconds.
            // Every other command settles for 0.2 seconds.
            Settle(canvas, words[0] == "wait" ? float.Parse(argument, CultureInfo.InvariantCulture) : 0.2f);
        }
    }

    private static void Settle(GameObject canvas, float seconds)
    {
        // The sleep happens outside the lock, so frames keep stepping while the main thread waits.
        Thread.Sleep(TimeSpan.FromSeconds(seconds));
        lock (Gate)
            Console.Write(Player.Show(canvas));
    }

    private static void RunFrames()
    {
        DateTime last = DateTime.UtcNow;
        while (true)
        {
            // Each step gets the real time since the previous step. A wake-up after 30 ms instead
            // of 16 gives a larger delta, so no time is lost.
            Thread.Sleep(16);
            DateTime now = DateTime.UtcNow;
            lock (Gate)
                Host.Step((float)(now - last).TotalSeconds);
            last = now;
        }
    }
}
