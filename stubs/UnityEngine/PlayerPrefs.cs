// Stand-in for the Unity engine's PlayerPrefs (see README): kept in the file PlayerPrefs.txt under
// Application.persistentDataPath, one escaped "type key value" line an entry, written by Save.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> s_prefs;

        private static string FilePath
        {
            // Unity keeps PlayerPrefs in a store that depends on the platform, such as the Windows
            // registry, not in this text file.
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        private static Dictionary<string, object> Prefs
        {
            get
            {
                if (s_prefs == null)
                {
                    s_prefs = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            string[] parts = line.Split(' ');
                            if (parts.Length != 3)
                                continue;
                            string key = Uri.UnescapeDataString(parts[1]);
                            string value = Uri.UnescapeDataString(parts[2]);
                            if (parts[0] == "i")
                                s_prefs[key] = int.Parse(value);
                            else
                                s_prefs[key] = value;
                        }
                }
                return s_prefs;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            object value;
            return Prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
        }

        public static string GetString(string key, string defaultValue)
        {
            object value;
            return Prefs.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
        }

        public static void Save()
        {
            if (s_prefs == null)
                return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in s_prefs)
                lines.Add((pair.Value is int ? "i " : "s ") + Uri.EscapeDataString(pair.Key) + " " + Uri.EscapeDataString(pair.Value.ToString()));
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, lines);
        }

        /// <summary>
        /// Drops the cache without saving, so the next access reads the file again; Unity's
        /// PlayerPrefs has no such member.
        /// </summary>
        internal static void Unload()
        {
            s_prefs = null;
        }
    }
}
