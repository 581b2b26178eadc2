/*
 * Popup for a mental value change. A value of zero destroys the object. A negative value plays
 * MentalHeal and a positive one plays Mental, and both write the number into MText.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MentalAD : MonoBehaviour
{
	public Animator MyAni;

	public Text MText;

	public void Init(int Num)
	{
		if (Num == 0)
		{
			this.SelfDestroy();
		}
		if (Num < 0)
		{
			this.MyAni.Play("MentalHeal");
			this.MText.text = Num.ToString();
		}
		if (Num > 0)
		{
			this.MyAni.Play("Mental");
			this.MText.text = Num.ToString();
		}
	}

	public void SelfDestroy()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
