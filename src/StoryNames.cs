/*
 * Editor-created asset holding a plain list of name strings. The class is internal, so only code
 * in this assembly can use it.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "StoryNames", menuName = "ChronoArk/이름목록")]
internal class StoryNames : ScriptableObject
{
	[SerializeField]
	public List<string> Names;
}
