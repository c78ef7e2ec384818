using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the start's scene for a test, steps its frames and keeps what it logs; PlayerPrefs go to
/// a file of its own.
/// </summary>
public sealed class Scene_Fixture : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly string ownPrefsFile;
    public readonly Game_Scene scene;

    public Scene_Fixture(Scene_Settings settings, string prefsFile = null)
    {
        ownPrefsFile = prefsFile == null ? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json") : null;
        Environment.SetEnvironmentVariable("PLAYER_PREFS_FILE", prefsFile ?? ownPrefsFile);
        Console.SetOut(TextWriter.Synchronized(log));
        scene = Game_Scene.Build(settings);
    }

    public string Log => log.ToString();

    public void Frames(int count, params KeyCode[] held)
    {
        Input.Hold_Keys(held);
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.Step();
        }
    }

    /// <summary>
    /// Steps frames in real time until the condition holds or five seconds pass.
    /// </summary>
    public bool Until(Func<bool> condition)
    {
        var clock = Stopwatch.StartNew();
        while (!condition() && clock.ElapsedMilliseconds < 5000)
        {
            PlayerLoop.Step();
            Thread.Sleep(5);
        }
        return condition();
    }

    public void Dispose()
    {
        PlayerLoop.Quit();
        PlayerLoop.Clear();
        Console.SetOut(console);
        if (ownPrefsFile != null)
        {
            File.Delete(ownPrefsFile);
        }
    }
}
