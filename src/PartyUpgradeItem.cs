/*
 * One row of the upgrade window, selected by MyNum: 0 SPD, 1 AP, 2 skill draw, 3 skill slot. Init
 * shows the row's level and cost, and Click spends Soul to raise that level and then refreshes.
 * Pointer enter and exit toggle a preview of the next level.
 */
using UnityEngine;
using UnityEngine.UI;

public class PartyUpgradeItem : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void Click()
	{
		// The purchase goes through when Cost equals Soul exactly. Cost comes from the last Init,
		// so Init must run before the first click.
		bool flag = this.Cost > PlayData.Soul;
		if (!flag)
		{
			PlayData.Soul -= this.Cost;
			int myNum = this.MyNum;
			switch (myNum)
			{
			case 0:
				PlayData.TSavedata.SoulUpgrade.SPD++;
				break;
			case 1:
				PlayData.TSavedata.SoulUpgrade.AP++;
				break;
			case 2:
				PlayData.TSavedata.SoulUpgrade.SkillDraw++;
				break;
			case 3:
				PlayData.TSavedata.SoulUpgrade.SkillSlot++;
				break;
			}
			// Refreshing recomputes Cost from the new level, so each purchase doubles the next
			// price.
			this.Init(this.MyNum);
		}
	}

	public void Init(int Num)
	{
		this.MyNum = Num;
		int num = Num;
		switch (num)
		{
		case 0:
			this.UpgradeText.text = ": " + PlayData.TSavedata.SoulUpgrade.SPD;
			// Cost is a base times two to the power of the current level, truncated to int. The
			// bases are 3 for SPD and 5 for AP and skill slot, so AP at level 2 costs 20. Skill
			// draw doubles with PlayData.GetDraw instead.
			this.Cost = (int)(3f * Mathf.Pow(2f, (float)PlayData.TSavedata.SoulUpgrade.SPD));
			break;
		case 1:
			this.UpgradeText.text = " : " + PlayData.TSavedata.SoulUpgrade.AP;
			this.Cost = (int)(5f * Mathf.Pow(2f, (float)PlayData.TSavedata.SoulUpgrade.AP));
			break;
		case 2:
			this.UpgradeText.text = " : " + 2;
			this.Cost = (int)(2f * Mathf.Pow(2f, (float)PlayData.GetDraw));
			break;
		case 3:
			this.UpgradeText.text = " : " + PlayData.TSavedata.SoulUpgrade.SkillSlot;
			this.Cost = (int)(5f * Mathf.Pow(2f, (float)PlayData.TSavedata.SoulUpgrade.SkillSlot));
			break;
		}
		this.UpgradeCost.text = this.Cost.ToString();
	}

	public void PointerEnter()
	{
		int myNum = this.MyNum;
		switch (myNum)
		{
		case 0:
			this.UpgradeText.text = " : " + PlayData.TSavedata.SoulUpgrade.SPD;
			this.UpgradeText.text = this.UpgradeText.text + " -> " + (PlayData.TSavedata.SoulUpgrade.SPD + 1);
			break;
		case 1:
			this.UpgradeText.text = " : " + PlayData.TSavedata.SoulUpgrade.AP;
			this.UpgradeText.text = this.UpgradeText.text + " -> " + (PlayData.TSavedata.SoulUpgrade.AP + 1);
			break;
		case 2:
			this.UpgradeText.text = " : " + PlayData.TSavedata.SoulUpgrade.SkillDraw;
			this.UpgradeText.text = this.UpgradeText.text + " -> " + (PlayData.TSavedata.SoulUpgrade.SkillDraw + 1);
			break;
		case 3:
			this.UpgradeText.text = " : " + PlayData.TSavedata.SoulUpgrade.SkillSlot;
			this.UpgradeText.text = this.UpgradeText.text + " -> " + (PlayData.TSavedata.SoulUpgrade.SkillSlot + 1);
			break;
		}
		// Cost is not recomputed on hover; the preview changes only the level text.
		this.UpgradeCost.text = this.Cost.ToString();
	}

	public void PointerExit()
	{
		this.Init(this.MyNum);
	}

	public Text UpgradeText;

	public Text UpgradeCost;

	public GameObject UpgradeButton;

	public GameObject PassiveUnlock;

	public int MyNum;

	public int Cost;
}
