// Stand-in for the Unity engine: PlayerPrefs in a file, JsonUtility through Newtonsoft.Json, and
// Resources read from the folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
    /// <summary>Kept in PlayerPrefs.json in the working directory, so it survives a restart.</summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.json";

        static Dictionary<string, string> Read() => System.IO.File.Exists(File)
            ? JsonConvert.DeserializeObject<Dictionary<string, string>>(System.IO.File.ReadAllText(File))
            : new Dictionary<string, string>();

        static void Write(Dictionary<string, string> prefs) =>
            System.IO.File.WriteAllText(File, JsonConvert.SerializeObject(prefs, Formatting.Indented));

        public static string GetString(string key) => Read().TryGetValue(key, out string value) ? value : "";

        public static bool HasKey(string key) => Read().ContainsKey(key);

        public static void SetString(string key, string value)
        {
            var prefs = Read();
            prefs[key] = value;
            Write(prefs);
        }

        public static void DeleteKey(string key)
        {
            var prefs = Read();
            if (prefs.Remove(key)) Write(prefs);
        }
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj);
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json);
    }

    public static class Resources
    {
        /// <summary>An asset named path when a file of that name lies under Resources/ beside the program, else null.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            bool found = Directory.Exists(folder) &&
                Directory.GetFiles(folder).Any(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
            return found ? new T { name = path } : null;
        }
    }
}
