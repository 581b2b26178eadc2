/*
 * A sample parameter set holding a string, a 0–1 float and a color; DoWork logs the first two as
 * "(param1, param2)".
 */
using UnityEngine;
using Dialogical;
using Dialogical.ParameterSets;

namespace Dialogical.ParameterSets
{
	public class MyDialogueParameterSet : DialogueParameterSetBase
	{
		public string param1;
		
		[Range(0f, 1f)]
		public float param2;
		
		public Color color;
		public void DoWork() 
		{
			Debug.Log(string.Format("({0}, {1})", param1, param2));
		}
	}
}
