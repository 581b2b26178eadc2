/*
 * Eases the Tail image's fill toward MainBar's fill every frame, so Tail trails changes to the
 * bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class BarTail : MonoBehaviour
{
	public Image MainBar;

	public Image Tail;

	private float CF;

	public float Speed = 0.05f;

	private void Start()
	{
	}

	private void Update()
	{
		if ((Object)Tail != (Object)null && Tail.fillAmount != MainBar.fillAmount)
		{
			// CF carries SmoothDamp's velocity across frames.
			Tail.fillAmount = Mathf.SmoothDamp(Tail.fillAmount, MainBar.fillAmount, ref CF, Speed);
		}
	}
}
