/*
 * Publishes the last-started instance through static Back and hides its image every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlurBackground : MonoBehaviour
{
	public static BlurBackground Back;

	public Image MyImage;

	private void Start()
	{
		Back = this;
	}

	private void Update()
	{
		((Behaviour)MyImage).enabled = false;
	}
}
