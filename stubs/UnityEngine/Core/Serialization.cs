// Stand-in for Unity's UnityEngine (engine runtime): serialized-field defaults, blank placeholders for missing assets, and Instantiate's deep copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class SerializedFields
	{
		// How many placeholders deep a placeholder's own object fields are still filled.
		private const int MaxPlaceholderDepth = 2;
		private const int MaxClassDepth = 10;
		private static int s_Depth;
		private static readonly Dictionary<Type, FieldInfo[]> s_GameFields = new Dictionary<Type, FieldInfo[]>();
		private static readonly Dictionary<Type, FieldInfo[]> s_CopyFields = new Dictionary<Type, FieldInfo[]>();
		private static readonly Dictionary<Type, bool> s_Serializable = new Dictionary<Type, bool>();
		internal static readonly Assembly StubAssembly = typeof(Object).Assembly;

		// Serialized fields of the game's own types (the stand-ins initialise their own fields).
		internal static FieldInfo[] GameFields(Type type)
		{
			if (s_GameFields.TryGetValue(type, out FieldInfo[] cached)) return cached;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t.Assembly != StubAssembly; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (IsSerializedField(f)) list.Add(f);
				}
			}
			FieldInfo[] arr = list.ToArray();
			s_GameFields[type] = arr;
			return arr;
		}

		private static bool IsSerializedField(FieldInfo f)
		{
			if (f.IsStatic || f.IsLiteral || f.IsInitOnly || NotSerialized(f)) return false;
			if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
			return IsSerializableType(f.FieldType);
		}

		private static bool NotSerialized(FieldInfo f) => f.IsDefined(typeof(NonSerializedAttribute), false);

		private static bool HasSerializable(Type t) => t.IsDefined(typeof(SerializableAttribute), false);

		internal static bool IsSerializableType(Type t)
		{
			if (s_Serializable.TryGetValue(t, out bool r)) return r;
			s_Serializable[t] = false;
			// Decimal counts as serializable here, although Unity does not serialize decimal
			// fields.
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) r = true;
			else if (typeof(Object).IsAssignableFrom(t)) r = true;
			else if (typeof(Delegate).IsAssignableFrom(t) || t.IsPointer || t.IsInterface) r = false;
			else if (t.IsArray) r = t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
			else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) r = IsSerializableType(t.GetGenericArguments()[0]);
			else if (t.IsGenericTypeDefinition || t.ContainsGenericParameters) r = false;
			else if (t.IsValueType) r = t.Assembly == StubAssembly || HasSerializable(t);
			else r = HasSerializable(t) && !t.IsAbstract && t.Assembly != typeof(object).Assembly;
			s_Serializable[t] = r;
			return r;
		}

		// Gives a new component / asset what Unity would have deserialized into its still-null serialized fields.
		internal static void FillDefaults(object target)
		{
			if (target == null) return;
			Fill(target, target.GetType(), new HashSet<Type>());
		}

		private static void Fill(object target, Type type, HashSet<Type> stack)
		{
			foreach (FieldInfo f in GameFields(type))
			{
				object v;
				try
				{
					v = f.GetValue(target);
				}
				catch (Exception)
				{
					continue;
				}
				if (v is Object uo ? !ReferenceEquals(uo, null) : v != null) continue;
				object d = DefaultFor(f.FieldType, f.Name, stack);
				if (d != null) f.SetValue(target, d);
			}
		}

		private static object DefaultFor(Type ft, string fieldName, HashSet<Type> stack)
		{
			if (ft == typeof(string)) return "";
			if (ft.IsArray) return Array.CreateInstance(ft.GetElementType(), 0);
			if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(ft);
			if (typeof(Object).IsAssignableFrom(ft))
			{
				if (ft.IsAbstract || ft.IsInterface || s_Depth >= MaxPlaceholderDepth) return null;
				s_Depth++;
				try
				{
					// Unity leaves an unassigned object reference null; here a still-null field
					// gets a blank placeholder named after the field, and only up to
					// MaxPlaceholderDepth placeholders deep.
					return Placeholders.Create(ft, fieldName);
				}
				finally
				{
					s_Depth--;
				}
			}
			if (ft.IsClass && !ft.IsAbstract && HasSerializable(ft) && !stack.Contains(ft) && stack.Count < MaxClassDepth)
			{
				object o = Placeholders.NewInstance(ft);
				if (o == null) return null;
				stack.Add(ft);
				Fill(o, ft, stack);
				stack.Remove(ft);
				return o;
			}
			return null;
		}

		// Fields Instantiate copies: all fields of the stand-ins' own component types, the serialized fields of the game's.
		internal static FieldInfo[] CopyFields(Type type)
		{
			if (s_CopyFields.TryGetValue(type, out FieldInfo[] cached)) return cached;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && !IsCoreBase(t); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsLiteral || f.IsStatic) continue;
					if (t.Assembly == StubAssembly ? !NotSerialized(f) : IsSerializedField(f)) list.Add(f);
				}
			}
			FieldInfo[] arr = list.ToArray();
			s_CopyFields[type] = arr;
			return arr;
		}

		private static bool IsCoreBase(Type t)
		{
			return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
				|| t == typeof(ScriptableObject) || t == typeof(Transform) || t == typeof(object);
		}

		internal static void CopyAll(object from, object to, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in CopyFields(from.GetType()))
			{
				f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
			}
		}

		internal static object CopyValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
			Type t = v.GetType();
			// Structs are returned as they are, so a reference-type field inside a struct stays
			// shared with the original, whereas Unity's Instantiate gives the copy its own lists
			// and nested objects.
			if (t.IsValueType || v is string || v is Delegate || v is Type) return v;
			if (v is Array a)
			{
				if (a.Rank != 1) return a.Clone();
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)v;
				IList n = (IList)Activator.CreateInstance(t, src.Count);
				foreach (object e in src) n.Add(CopyValue(e, map, depth + 1));
				return n;
			}
			if (HasSerializable(t) && depth < MaxClassDepth && t.Assembly != typeof(object).Assembly)
			{
				// The map makes two references to one instance point to one shared copy, while
				// Unity, serializing by value, gives each reference its own separate copy.
				if (map.TryGetValue(v, out object done)) return done;
				object n = Placeholders.NewInstance(t);
				if (n == null) return v;
				map[v] = n;
				foreach (FieldInfo f in CopyFieldsOfClass(t))
				{
					f.SetValue(n, CopyValue(f.GetValue(v), map, depth + 1));
				}
				return n;
			}
			return v;
		}

		private static IEnumerable<FieldInfo> CopyFieldsOfClass(Type type)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsLiteral || f.IsStatic || f.IsInitOnly) continue;
					if (t.Assembly == StubAssembly ? !NotSerialized(f) : IsSerializedField(f)) yield return f;
				}
			}
		}
	}

	// Blank stand-ins for assets the project does not hold.
	internal static class Placeholders
	{
		// A placeholder GameObject is an asset: in no scene, never updated; it answers GetComponent<T>() with a blank T.
		internal static GameObject NewGameObject(string name)
		{
			GameObject go = GameObject.CreateDetached(name);
			go.m_Placeholder = true;
			return go;
		}

		internal static Object Create(Type type, string name)
		{
			if (type == typeof(GameObject) || type == typeof(Object)) return NewGameObject(name);
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject go = NewGameObject(name);
				if (typeof(Transform).IsAssignableFrom(type)) return go.m_Transform;
				return EngineCore.AddComponent(go, type);
			}
			if (type.IsAbstract || type.IsInterface) return null;
			Object o = NewInstance(type) as Object;
			if (o == null) return null;
			o.name = name;
			if (o is ScriptableObject)
			{
				SerializedFields.FillDefaults(o);
				EngineCore.CallMessage(o, "Awake");
				EngineCore.CallMessage(o, "OnEnable");
			}
			return o;
		}

		internal static object NewInstance(Type type)
		{
			try
			{
				return Activator.CreateInstance(type, true);
			}
			catch (Exception)
			{
			}
			try
			{
				return RuntimeHelpers.GetUninitializedObject(type);
			}
			catch (Exception)
			{
				return null;
			}
		}
	}

	internal static class Cloner
	{
		internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go) return CloneGameObject(go, parent, worldPositionStays, position, rotation, out _);
			if (original is Component c)
			{
				CloneGameObject(c.m_GameObject, parent, worldPositionStays, position, rotation, out Dictionary<object, object> map);
				return (Object)map[c];
			}
			Object copy = Placeholders.NewInstance(original.GetType()) as Object;
			if (copy == null) throw new ArgumentException("Cannot instantiate " + original.GetType().Name);
			Dictionary<object, object> m = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { [original] = copy };
			SerializedFields.CopyAll(original, copy, m);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		private static GameObject CloneGameObject(GameObject src, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation, out Dictionary<object, object> map)
		{
			map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject clone;
			EngineCore.Suspend++;
			try
			{
				clone = CopyTree(src, map);
				foreach (KeyValuePair<object, object> kv in new List<KeyValuePair<object, object>>(map))
				{
					if (kv.Key is Component from && !(from is Transform)) SerializedFields.CopyAll(from, kv.Value, map);
				}
				clone.name = src.name + "(Clone)";
				Transform ct = clone.m_Transform, st = src.m_Transform;
				if (parent != null)
				{
					ct.m_Parent = parent;
					parent.m_Children.Add(ct);
					if (worldPositionStays)
					{
						ct.position = st.position;
						ct.rotation = st.rotation;
					}
				}
				else
				{
					EngineCore.AddRoot(clone, EngineCore.TargetScene());
					ct.m_LocalPosition = st.position;
					ct.m_LocalRotation = st.rotation;
				}
				if (position.HasValue) ct.position = position.Value;
				if (rotation.HasValue) ct.rotation = rotation.Value;
			}
			finally
			{
				EngineCore.Suspend--;
			}
			EngineCore.RefreshActivation(clone);
			return clone;
		}

		private static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject go = GameObject.CreateDetached(src.name);
			go.m_ActiveSelf = src.m_ActiveSelf;
			go.tag = src.tag;
			go.layer = src.layer;
			go.m_Placeholder = src.m_Placeholder;
			map[src] = go;
			map[src.m_Transform] = go.m_Transform;
			go.m_Transform.CopyLocalFrom(src.m_Transform);
			foreach (Component c in src.m_Components.ToArray())
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component n = (Component)Placeholders.NewInstance(c.GetType());
				EngineCore.Attach(go, n);
				if (c is Behaviour b) ((Behaviour)n).enabled = b.enabled;
				map[c] = n;
			}
			foreach (Transform child in src.m_Transform.m_Children.ToArray())
			{
				if (child.m_GameObject.m_Destroyed) continue;
				GameObject cc = CopyTree(child.m_GameObject, map);
				cc.m_Transform.m_Parent = go.m_Transform;
				go.m_Transform.m_Children.Add(cc.m_Transform);
			}
			return go;
		}
	}
}
