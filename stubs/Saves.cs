// Stand-ins for PlayerPrefs and Easy Save 2 (ES2): their keys are kept in two files of one save
// folder, named by GROWMON_SAVE (default: save/ under the working directory), written at each set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    internal class SaveFile
    {
        readonly string path;
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public SaveFile(string name)
        {
            path = Path.Combine(Environment.GetEnvironmentVariable("GROWMON_SAVE") ?? "save", name);
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int tab = line.IndexOf('\t');
                    values[line.Substring(0, tab)] = line.Substring(tab + 1);
                }
            }
        }

        public bool Has(string key)
        {
            return values.ContainsKey(key);
        }

        public string Get(string key)
        {
            return values[key];
        }

        public void Set(string key, string value)
        {
            values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, values.Select(v => v.Key + "\t" + v.Value));
        }
    }

    public static class PlayerPrefs
    {
        internal static SaveFile file = new SaveFile("PlayerPrefs.txt");

        public static bool HasKey(string key)
        {
            return file.Has(key);
        }

        public static string GetString(string key, string defaultValue)
        {
            return file.Has(key) ? file.Get(key) : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            file.Set(key, value);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return file.Has(key) ? int.Parse(file.Get(key)) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            file.Set(key, value.ToString());
        }
    }
}

public static class ES2
{
    internal static UnityEngine.SaveFile file = new UnityEngine.SaveFile("ES2.txt");

    public static bool Exists(string key)
    {
        return file.Has(key);
    }

    public static void Save<T>(T value, string key)
    {
        file.Set(key, Convert.ToString(value, CultureInfo.InvariantCulture));
    }

    public static T Load<T>(string key)
    {
        return (T)Convert.ChangeType(file.Get(key), typeof(T), CultureInfo.InvariantCulture);
    }
}
