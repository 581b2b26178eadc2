/*
 * Journal viewer. Start lists one item per recorded journal, taking the first Journals keys from a
 * fixed order of five keys. ItemUse plays the matching voice dialogue, or for the last key shows a
 * record image with a page sound. Instanti chooses between an empty-journal dialogue and
 * InstantiateInsp.
 */
using System;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using GameDataEditor;

public class UI_Journals : UI, ITEM_USE
{
	public void ItemUse(ItemObject select)
	{
		// The first four keys map to DialogueScripts 0 to 3 in list order; the fifth uses
		// RecordImages[0] instead.
		if (select.Item.itemkey == GDEItemKeys.Item_Misc_VoiceRecording_0)
		{
			SaveManager.savemanager.GetComponent<VoiceR>().VoiceStart(SaveManager.savemanager.GetComponent<VoiceR>().DialogueScripts[0]);
		}
		if (select.Item.itemkey == GDEItemKeys.Item_Misc_Record_1)
		{
			SaveManager.savemanager.GetComponent<VoiceR>().VoiceStart(SaveManager.savemanager.GetComponent<VoiceR>().DialogueScripts[1]);
		}
		if (select.Item.itemkey == GDEItemKeys.Item_Misc_Record_2)
		{
			SaveManager.savemanager.GetComponent<VoiceR>().VoiceStart(SaveManager.savemanager.GetComponent<VoiceR>().DialogueScripts[2]);
		}
		if (select.Item.itemkey == GDEItemKeys.Item_Misc_Record_3)
		{
			SaveManager.savemanager.GetComponent<VoiceR>().VoiceStart(SaveManager.savemanager.GetComponent<VoiceR>().DialogueScripts[3]);
		}
		if (select.Item.itemkey == GDEItemKeys.Item_Misc_Record_4)
		{
			UIManager.inst.JournalImageOut(SaveManager.savemanager.GetComponent<VoiceR>().RecordImages[0]);
			MasterAudio.PlaySound("Page", 1f, null, 0f, null, null, false, false);
		}
		// The window closes after every selection, even one that matches none of the keys.
		this.Delete();
	}

	public void Instanti()
	{
		// When there are zero journals, the empty dialogue is activated instead of
		// InstantiateInsp.
		if (SaveManager.NowData.Journals == 0)
		{
			this.EmptyJ.Activate();
		}
		else
		{
			this.InstantiateInsp();
		}
	}

	private void Start()
	{
		List<ItemBase> list = new List<ItemBase>();
		List<string> list2 = new List<string>();
		list2.Add(GDEItemKeys.Item_Misc_VoiceRecording_0);
		list2.Add(GDEItemKeys.Item_Misc_Record_1);
		list2.Add(GDEItemKeys.Item_Misc_Record_2);
		list2.Add(GDEItemKeys.Item_Misc_Record_3);
		list2.Add(GDEItemKeys.Item_Misc_Record_4);
		// The loop stops after five keys. For example, Journals = 7 still gives five items, and
		// Journals = 2 gives the voice recording and Record_1.
		for (int i = 0; i < SaveManager.NowData.Journals; i++)
		{
			if (list2.Count <= i)
			{
				break;
			}
			list.Add(ItemBase.GetItem(list2[i]));
		}
		this.Inven.CreateInven(list);
	}

	private void Update()
	{
	}

	public Dialogue EmptyJ;

	public InventoryManager Inven = new InventoryManager();
}
