// Stand-in for the list helpers the scripts call without a using line (random picks on any IList), shared by the Game Data Editor ListExtensions.
using System.Collections.Generic;

/// <summary>
/// Random picks on any list or array, in the global namespace. GameDataEditor.ListExtensions has the
/// same picks for List&lt;T&gt;, which C# prefers where both are in scope. UnityEngine.Random is used,
/// so a seeded run repeats exactly.
/// </summary>
public static class IListExtensions
{
	/// <summary>One element picked at random; the element type's default for an empty or null list.</summary>
	public static T Random<T>(this IList<T> list)
	{
		if (list == null || list.Count == 0)
		{
			return default(T);
		}
		return list[UnityEngine.Random.Range(0, list.Count)];
	}

	/// <summary>Up to count different elements (fewer when the list is shorter), in the order drawn.</summary>
	public static List<T> Random<T>(this IList<T> list, int count)
	{
		List<T> pool = list == null ? new List<T>() : new List<T>(list);
		List<T> picked = new List<T>();
		while (picked.Count < count && pool.Count > 0)
		{
			int index = UnityEngine.Random.Range(0, pool.Count);
			picked.Add(pool[index]);
			pool.RemoveAt(index);
		}
		return picked;
	}
}
