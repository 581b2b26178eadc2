using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using UnityEngine.Host;

namespace PlayerHost
{
    /// <summary>
    /// The content of the prefabs the game loads by path (Resources, or a GameObject field of the game data) and the
    /// project lacks: each class of namespace PlayerHost.Prefabs registers its builders with EngineLoop.RegisterPrefab
    /// in a static Register().
    /// </summary>
    static class PrefabBuilders
    {
        public static void Register()
        {
            foreach (Type t in typeof(PrefabBuilders).Assembly.GetTypes())
            {
                if (t.Namespace == "PlayerHost.Prefabs")
                    t.GetMethod("Register", BindingFlags.Public | BindingFlags.Static)?.Invoke(null, null);
            }
        }

        /// <summary>The Resources paths that the given object fields of each entry of a schema in the game data hold, with the entry's key.</summary>
        public static IEnumerable<(string key, string path)> DataPaths(string schema, params string[] fields)
        {
            string data = EngineLoop.ResourcesPath == null ? null : Path.Combine(EngineLoop.ResourcesPath, "gdata.json");
            if (data == null || !File.Exists(data))
                yield break;
            using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(data));
            foreach (JsonProperty entry in doc.RootElement.EnumerateObject())
            {
                if (entry.Value.ValueKind != JsonValueKind.Object || !entry.Value.TryGetProperty("_gdeSchema", out JsonElement s) || s.GetString() != schema)
                    continue;
                foreach (string field in fields)
                    if (entry.Value.TryGetProperty(field, out JsonElement path) && path.ValueKind == JsonValueKind.String && path.GetString() != "")
                        yield return (entry.Name, path.GetString());
            }
        }
    }
}
