/*
 * Fills an upgrade window with four PartyUpgradeItem rows. It instantiates them under Align only
 * on the first Init and on every Init sets row j up as upgrade j. Escape hides the window.
 */
using System.Collections.Generic;
using UnityEngine;

public class PartyUpgradeWindow : MonoBehaviour
{
	public void Init()
	{
		bool flag = this.Items.Count == 0;
		if (flag)
		{
			for (int i = 0; i < 4; i++)
			{
				this.Items.Add(Misc.UIInst(this.UpgradeItem, this.Align.transform).GetComponent<PartyUpgradeItem>());
			}
		}
		for (int j = 0; j < 4; j++)
		{
			this.Items[j].Init(j);
		}
	}

    public void Update()
	{
		bool keyDown = Input.GetKeyDown(KeyCode.Escape);
		if (keyDown)
		{
			base.gameObject.SetActive(false);
		}
    }

    public GameObject Align;

    public GameObject UpgradeItem;

    public List<PartyUpgradeItem> Items = new List<PartyUpgradeItem>();
}
