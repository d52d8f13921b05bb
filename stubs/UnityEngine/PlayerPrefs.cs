// Stand-in for the Unity engine (not Unity's code): preferences kept in a file under
// Application.persistentDataPath, read on first use and written by Save.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.json"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(loadedFrom)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedFrom))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            string v;
            // Ints are parsed from the stored strings, so a non-numeric string throws here; Unity
            // returns defaultValue instead.
            return Values.TryGetValue(key, out v) ? int.Parse(v) : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            string v;
            return Values.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void SetString(string key, string value) { Values[key] = value; }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }
}
