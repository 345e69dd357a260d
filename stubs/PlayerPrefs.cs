// Stand-in of Unity's PlayerPrefs: a plain text file PlayerPrefs.txt in the working folder,
// one key=value line each, read at first use and written by Save.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string File_ = "PlayerPrefs.txt";
        private static Dictionary<string, string> s_Prefs;

        private static Dictionary<string, string> Prefs
        {
            get
            {
                if (s_Prefs == null)
                {
                    s_Prefs = new Dictionary<string, string>();
                    if (File.Exists(File_))
                    {
                        foreach (string line in File.ReadAllLines(File_))
                        {
                            int at = line.IndexOf('=');
                            s_Prefs[line.Substring(0, at)] = line.Substring(at + 1);
                        }
                    }
                }
                return s_Prefs;
            }
        }

        public static void SetInt(string key, int value)
        {
            // Ints are kept as text in the same table as strings, so GetString on an int key
            // returns its digits; Unity keeps the two types apart.
            Prefs[key] = value.ToString();
        }

        public static int GetInt(string key)
        {
            string value;
            int number;
            return Prefs.TryGetValue(key, out value) && int.TryParse(value, out number) ? number : 0;
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
        }

        public static string GetString(string key)
        {
            string value;
            return Prefs.TryGetValue(key, out value) ? value : "";
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in Prefs)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(File_, lines);
        }
    }
}
