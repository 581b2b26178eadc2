/*
 * Serializable entry holding a Schema name together with a ListArray and a ValueArray of strings.
 */
using System;
using UnityEngine;

[Serializable]
public class MultiString
{
	[SerializeField]
	public string Schema;

	[SerializeField]
	public string[] ListArray;

	[SerializeField]
	public string[] ValueArray;
}
