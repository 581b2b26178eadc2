using System;
using System.Reflection;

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
    }
}
