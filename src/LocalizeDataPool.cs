/*
 * Asset holding an array of MultiString schema entries, created from the editor's asset menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "LocalizeDataPool", menuName = "ChronoArk/로컬라이징풀")]
public class LocalizeDataPool : ScriptableObject
{
	[SerializeField]
	public MultiString[] Schemas;
}
