/*
 * Turns each console line into an action on the running game: either a printed list of the
 * characters in the scene, or a new set of keys for Input to hold. Program posts every line to the
 * player loop, so Run_Command runs on the loop's thread, beside the objects it reads.
 */
using System;
using System.Globalization;
using System.Linq;
using IxvaVo;
using UnityEngine;

/// <summary>
/// The start's console: a line of KeyCode names holds those keys, an empty line lets go of them,
/// `show` prints each character (the renderer's stand-in).
/// </summary>
public static class Game_Console
{
    public static void Run_Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 1 && words[0] == "show")
        {
            Show();
            return;
        }
        // An empty line gives no words, so Hold_Keys gets an empty array; that is how keys are let
        // go.
        var keys = new KeyCode[words.Length];
        for (int i = 0; i < words.Length; i++)
        {
            // Enum.TryParse also accepts plain numbers such as "7", so any word that parses as an
            // int is refused and only key names pass; case is ignored ("leftshift" works). One bad
            // word ends the command and none of its keys are held.
            if (!Enum.TryParse(words[i], true, out keys[i]) || int.TryParse(words[i], out _))
            {
                Console.WriteLine($"unknown key {words[i]}: name keys as KeyCode does (W A S D LeftShift R E), or type show or quit");
                return;
            }
        }
        Input.Hold_Keys(keys);
    }

    static void Show()
    {
        // Nothing is listed before GameWorld exists, and characters whose objects are inactive are
        // skipped.
        Entity[] characters = GameWorld._Script == null ? new Entity[0] : GameWorld._Script.DataBase.GameWorld_UsersEntities_Dictionary.Values.Where(e => e.gameObject.activeInHierarchy).ToArray();
        if (characters.Length == 0)
        {
            Console.WriteLine("no characters");
        }
        foreach (Entity character in characters)
        {
            // InvariantCulture keeps the decimal point fixed, and {2:0} rounds the facing to whole
            // degrees, so 89.6 prints as 90.
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} at {1} facing {2:0} class {3}{4}",
                character.name, character.transform.position, character.transform.eulerAngles.y,
                character.IdentityData.Character.Identity.CLASS, character.thisGlobalUser.isDeviceUser ? " (you)" : ""));
        }
    }
}
