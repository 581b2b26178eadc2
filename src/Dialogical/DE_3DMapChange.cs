using UnityEngine;

namespace Dialogical
{
	//event examples( it has to have thread safe enum to string return type)

	[System.Serializable]
	public class DE_3DMapChange : DialogueEvent {
		[SerializeField]
		public GameObject Map;

		public override string returnName()
		{
			// This is the label for this event, built from the assigned map's name.
			string returnValue = "3D 맵 전환 : " + Map.name;
			return returnValue;
		}
	}
}
