using TMPro;
using UnityEngine;

/// <summary>
/// Lucy's portrait widget in the field and in battle. Align holds the icons of her buffs, Skin
/// draws her portrait in the chosen skin, and MentalView shows a change of the horror value.
/// </summary>
public class LucyM : MonoBehaviour
{
	public GameObject Align;

	public SkinSystem Skin;

	public TextMeshProUGUI MentalText;

	/// <summary>
	/// Shows the change with its sign, for example +5 or -3; no change shows nothing.
	/// </summary>
	public void MentalView(int Num)
	{
		if (Num == 0)
		{
			return;
		}
		MentalText.text = (Num > 0) ? ("+" + Num) : Num.ToString();
		MentalText.gameObject.SetActive(true);
	}
}
