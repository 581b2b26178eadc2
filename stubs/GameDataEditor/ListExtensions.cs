// Stand-in for the Game Data Editor runtime (list helpers): random pick, random insert, copy and queue-style use of a List.
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// List helpers. The random ones use UnityEngine.Random, so a seeded run repeats exactly.
	/// (IListExtensions holds the same random picks for any IList, for files without this namespace.)
	/// </summary>
	public static class ListExtensions
	{
		/// <summary>One element picked at random; an empty list throws, as indexing it would.</summary>
		public static T Random<T>(this List<T> list)
		{
			return list[UnityEngine.Random.Range(0, list.Count)];
		}

		/// <summary>Up to count different elements (fewer when the list is shorter), in the order drawn.</summary>
		public static List<T> Random<T>(this List<T> list, int count)
		{
			return IListExtensions.Random(list, count);
		}

		/// <summary>Inserts the item at a random index from 0 to Count (both ends included).</summary>
		public static void InsertRandom<T>(this List<T> list, T item)
		{
			list.Insert(UnityEngine.Random.Range(0, list.Count + 1), item);
		}

		/// <summary>A new list holding the same elements (null for null).</summary>
		public static List<T> DeepCopy<T>(this List<T> list)
		{
			return list == null ? null : new List<T>(list);
		}

		/// <summary>Adds the item at the end.</summary>
		public static void Enqueue<T>(this List<T> list, T item)
		{
			list.Add(item);
		}

		/// <summary>Removes and returns the first element; the default for an empty list.</summary>
		public static T Dequeue<T>(this List<T> list)
		{
			if (list.Count == 0)
			{
				return default(T);
			}
			T first = list[0];
			list.RemoveAt(0);
			return first;
		}
	}
}
