// Stand-in for the Unity engine's PlayerPrefs: ints and strings by key, saved as JSON to
// PlayerPrefs.json in the working folder, or to the file that PLAYERPREFS_PATH names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.json";

        static Dictionary<string, object> Values => values ??= Load();

        static Dictionary<string, object> Load()
        {
            var loaded = new Dictionary<string, object>();
            if (File.Exists(Path))
            {
                foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(Path)))
                {
                    loaded[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? pair.Value.GetInt32() : pair.Value.GetString();
                }
            }
            return loaded;
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out var value) && value is int number ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static string GetString(string key)
        {
            return Values.TryGetValue(key, out var value) && value is string text ? text : "";
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        /// <summary>
        /// Unity also writes the prefs when the application quits; this stub writes only when Save
        /// is called.
        /// </summary>
        public static void Save()
        {
            File.WriteAllText(Path, JsonSerializer.Serialize(Values));
        }
    }
}
