// Stand-in for Unity's UnityEngine (engine runtime): Resources (text assets read from the Resources folder, blank placeholders otherwise).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Host;

namespace UnityEngine
{
	public class ResourceRequest : AsyncOperation
	{
		internal Object m_Asset;
	}

	public static class Resources
	{
		private static readonly Dictionary<(string, Type), Object> s_Cache = new Dictionary<(string, Type), Object>();

		// Prefabs whose content the host builds (a prefab asset the project lacks), by Resources path.
		internal static readonly Dictionary<string, Action<GameObject>> s_PrefabBuilders = new Dictionary<string, Action<GameObject>>();
		private static readonly Dictionary<string, GameObject> s_Prefabs = new Dictionary<string, GameObject>();

		internal static void ClearCache()
		{
			s_Cache.Clear();
			s_Prefabs.Clear();
		}

		public static Object Load(string path) => Load(path, typeof(Object));

		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

		private static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			Type type = systemTypeInstance ?? typeof(Object);
			(string, Type) key = (path, type);
			if (s_Cache.TryGetValue(key, out Object cached) && !Object.IsNull(cached)) return cached;
			Object asset = LoadUncached(path, type);
			s_Cache[key] = asset;
			return asset;
		}

		private static Object LoadUncached(string path, Type type)
		{
			string name = Path.GetFileName(path.TrimEnd('/'));
			string file = FindFile(path);
			if (file != null && (type == typeof(Object) || type.IsAssignableFrom(typeof(TextAsset))))
			{
				// Any matching file, whatever its extension, loads as a TextAsset of its raw
				// bytes, where Unity would import an image or model as its own asset type.
				TextAsset ta = new TextAsset(File.ReadAllBytes(file));
				ta.name = name;
				return ta;
			}
			if (s_PrefabBuilders.TryGetValue(path, out Action<GameObject> build) && (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
			{
				if (!s_Prefabs.TryGetValue(path, out GameObject prefab))
				{
					prefab = GameObject.CreateDetached(name);
					s_Prefabs[path] = prefab;
					build(prefab);
				}
				if (typeof(Component).IsAssignableFrom(type)) return prefab.GetComponent(type);
				return prefab;
			}
			// A path matching nothing gives a blank placeholder, whereas Unity's Resources.Load
			// returns null.
			return Placeholders.Create(type, name);
		}

		// <ResourcesPath>/<path> with any extension.
		private static string FindFile(string path)
		{
			string root = EngineLoop.ResourcesPath;
			if (string.IsNullOrEmpty(root)) return null;
			string full = Path.Combine(root, path.Replace('\\', '/'));
			if (File.Exists(full)) return full;
			string dir = Path.GetDirectoryName(full);
			string name = Path.GetFileName(full);
			if (dir == null || !Directory.Exists(dir)) return null;
			string[] files = Directory.GetFiles(dir, name + ".*");
			Array.Sort(files, StringComparer.Ordinal);
			foreach (string f in files)
			{
				if (!f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase) && Path.GetFileNameWithoutExtension(f) == name) return f;
			}
			return null;
		}

		public static ResourceRequest LoadAsync(string path)
		{
			// The request is already finished when returned, while Unity's completes on a later
			// frame.
			ResourceRequest r = new ResourceRequest { m_Asset = Load(path, typeof(Object)) };
			r.Finish();
			return r;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.Finish();
			return op;
		}
	}
}
