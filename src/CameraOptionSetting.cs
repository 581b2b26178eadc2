/*
 * At Start, sets the Antialiasing and DepthOfField effects from saved options, skipping unassigned
 * ones.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class CameraOptionSetting : MonoBehaviour
{
	public DepthOfField DOF;

	public Antialiasing Anti;

	public void Start()
	{
		// Each effect takes the opposite of its saved flag: true disables it, false enables it.
		if (SaveManager.NowData.GameOptions.Antialiasing)
		{
			if ((Object)Anti != (Object)null)
			{
				((Behaviour)Anti).enabled = false;
			}
		}
		else if ((Object)Anti != (Object)null)
		{
			((Behaviour)Anti).enabled = true;
		}
		if (SaveManager.NowData.GameOptions.DepthofField)
		{
			if ((Object)DOF != (Object)null)
			{
				((Behaviour)DOF).enabled = false;
			}
		}
		else if ((Object)DOF != (Object)null)
		{
			((Behaviour)DOF).enabled = true;
		}
	}

	private void Update()
	{
	}
}
