// Stand-in of the Unity engine: saved strings, kept in one JSON file so that they outlive the run.
// The file is PLAYER_PREFS_FILE, or PlayerPrefs.json in the working folder.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string File_Path => Environment.GetEnvironmentVariable("PLAYER_PREFS_FILE") ?? "PlayerPrefs.json";

        static Dictionary<string, string> Read()
        {
            return File.Exists(File_Path)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(File_Path))
                : new Dictionary<string, string>();
        }

        public static void SetString(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            File.WriteAllText(File_Path, JsonConvert.SerializeObject(prefs));
        }

        public static string GetString(string key)
        {
            return Read().TryGetValue(key, out string value) ? value : "";
        }
    }
}
