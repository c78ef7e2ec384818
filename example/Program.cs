/*
 * Starts the game and keeps it on the main thread in PlayerLoop.Run while a background thread
 * reads standard input. Each line reaches the game only through PlayerLoop.Post, so commands run
 * on the loop's thread rather than the reader's. Bad arguments end the run with code 2 and a usage
 * line; a normal quit returns 0.
 */
using System;
using System.Threading;
using UnityEngine;

/// <summary>
/// Starts the game: builds the scene and runs the player loop with keys typed on standard input;
/// `quit` or the end of input quits.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        Scene_Settings settings;
        try
        {
            settings = Scene_Settings.From_Arguments(args);
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            Console.Error.WriteLine(e.Message);
            Console.Error.WriteLine("usage: example [--user ID NAME] [--class NAME] [--server ADDRESS] [--tcp-port N] [--udp-port N]");
            return 2;
        }
        Game_Scene.Build(settings);
        Console.WriteLine("Keys: W A S D move, LeftShift runs, R rage, E unarmored defense. Type the keys to hold (e.g. W LeftShift), an empty line to let go, show, or quit.");

        bool isRunning = true;
        new Thread(() =>
        {
            // The end of input (null) stops reading the same way quit does.
            for (string line = Console.ReadLine(); line != null && line.Trim() != "quit"; line = Console.ReadLine())
            {
                // Trimmed so padded commands such as "  show " still match. A blank line becomes
                // "", which Run_Command treats as letting go of every key.
                string command = line.Trim();
                PlayerLoop.Post(() => Game_Console.Run_Command(command));
            }
            // Stopping is posted as well, so isRunning changes on the loop's thread like every
            // other command.
            PlayerLoop.Post(() => isRunning = false);
        }) { IsBackground = true }.Start();

        PlayerLoop.Run(() => isRunning);
        PlayerLoop.Quit();
        return 0;
    }
}
