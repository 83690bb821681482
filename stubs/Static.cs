// Stand-in for Unity's engine (UnityEngine), written from what Blockingo's scripts and host call.
// It is no part of the game: time, keys, saved settings, random numbers and the application.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode
    {
        A,
        D,
        E,
        W,
        Space
    }

    // A key is down (or up) during the one frame after the host presses (or releases) it.
    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> up = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key);
        }
    }

    // Kept in the file the host names, read at start and written by Save; in memory when no file is named.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        public static string GetString(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static int GetInt(string key)
        {
            int value;
            // Ints are kept as text here, so a key set by SetString reads back as a number; Unity
            // keeps the types apart and gives 0.
            return int.TryParse(GetString(key), out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static void Save()
        {
            if (file != null)
            {
                List<string> lines = new List<string>();
                foreach (KeyValuePair<string, string> pair in values)
                {
                    lines.Add(pair.Key + "\t" + pair.Value);
                }
                File.WriteAllLines(file, lines);
            }
        }

        internal static void Load(string path)
        {
            values.Clear();
            file = path;
            if (path != null && File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0)
                    {
                        values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                }
            }
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        // The top is left out.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    // There is no browser here: the address is printed.
    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("Open URL " + url);
        }
    }
}
