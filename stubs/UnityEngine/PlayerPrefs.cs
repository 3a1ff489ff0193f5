// Stand-in for Unity's PlayerPrefs (kept in memory, saved to PlayerPrefs.json in the working directory and read back at the next start)
// and JsonUtility (handed on to System.Text.Json: public fields, enums as numbers).
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string File = "PlayerPrefs.json";
        private static Dictionary<string, JsonElement> prefs = Read();

        private static Dictionary<string, JsonElement> Read()
        {
            return System.IO.File.Exists(File) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, JsonElement>();
        }

        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue; }
        public static void SetInt(string key, int value) { prefs[key] = JsonSerializer.SerializeToElement(value); }
        public static void SetString(string key, string value) { prefs[key] = JsonSerializer.SerializeToElement(value); }
        public static void DeleteAll() { prefs.Clear(); }

        /// <summary>
        /// Changes reach the file only through this call, while Unity also writes them when the
        /// application quits.
        /// </summary>
        public static void Save()
        {
            System.IO.File.WriteAllText(File, JsonSerializer.Serialize(prefs));
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }
}
