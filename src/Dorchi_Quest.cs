/*
 * Gates and runs a three-step NPC quest whose progress lives in SaveManager.NowData.Quest_Dorchi.
 * The object stays active only when TryNum is at least 3 and progress 0, 1 or 2 pairs with
 * PlayData.TSavedata.StageNum 0, 2 or 4. Active then starts that step's Main dialogue and
 * remembers its End dialogue. Dialogue calls the remaining public methods: the QuestNNeed checks
 * set Dialogue.conversationOptionIsDisabled when items are short, the use methods remove items,
 * and EndEnableN sets End and moves Quest_Dorchi to the next step.
 */
using System;
using UnityEngine;
using Spine.Unity;


[Serializable]
public class QuestDialogue
{
	public Dialogue Main;
	public Dialogue End;
}


public class Dorchi_Quest : MonoBehaviour
{
	public bool End = false;
	public QuestDialogue[] Quest;
	/// <summary>
	/// End dialogue of the step chosen by the latest Active call, replayed once End is true.
	/// </summary>
	private Dialogue EndDialogue;

	public SkeletonAnimation SkAni;
	
	void Start()
	{
		// The object starts hidden, and only a matching progress and stage pair turns it back on.
		gameObject.SetActive (false);

		if (SaveManager.NowData.TryNum >= 3)
		{
			if (SaveManager.NowData.Quest_Dorchi == 0 && PlayData.TSavedata.StageNum == 0) //1차 퀘스트
				this.gameObject.SetActive(true);
			if (SaveManager.NowData.Quest_Dorchi == 1 && PlayData.TSavedata.StageNum == 2) //2차 퀘스트
				this.gameObject.SetActive(true);
			if (SaveManager.NowData.Quest_Dorchi == 2 && PlayData.TSavedata.StageNum == 4) //3차 퀘스트
			{
				this.gameObject.SetActive(true);
				// The third step is the one that switches the skeleton to the "stand2" animation.
				SkAni.AnimationName = "stand2";
			}
		}
	}
	void Update()
	{

	}

	public void Active()
	{
		// EndEnable advances Quest_Dorchi, so the checks below would no longer match; the End flag
		// sends later calls to the stored EndDialogue instead.
		if (End == false)
		{
			if (PlayData.TSavedata.StageNum == 0 && SaveManager.NowData.Quest_Dorchi == 0 && !End)
			{
				Quest[0].Main.Activate();
				EndDialogue = Quest[0].End;
			}
			if (PlayData.TSavedata.StageNum == 2 && SaveManager.NowData.Quest_Dorchi == 1 && !End)
			{
				Quest[1].Main.Activate();
				EndDialogue = Quest[1].End;
			}
			if (PlayData.TSavedata.StageNum == 4 && SaveManager.NowData.Quest_Dorchi == 2 && !End)
			{
				Quest[2].Main.Activate();
				EndDialogue = Quest[2].End;
			}
		}
		else
			EndDialogue.Activate();
	}

	public void Quest1Need()
	{
		// A count of zero or less disables the option; BreadUse then removes one bread.
		if(PartyInventory.InvenM.FindItem(GameDataEditor.GDEItemKeys.Item_Consume_Bread) <= 0)
		{
			Dialogue.conversationOptionIsDisabled = true;
		}
	}
	public void EndEnable1()
	{
		End = true;
		SaveManager.NowData.Quest_Dorchi = 1;
	}
	public void BreadUse()
	{
		PartyInventory.InvenM.DelItem(GameDataEditor.GDEItemKeys.Item_Consume_Bread, 1);
	}


	public void Quest2Need()
	{
		// Needs at least 3 keys, the same count that KeyUse removes.
		if (PartyInventory.InvenM.FindItem(GameDataEditor.GDEItemKeys.Item_Misc_Item_Key) < 3)
		{
			Dialogue.conversationOptionIsDisabled = true;
		}
	}
	public void EndEnable2()
	{
		End = true;
		SaveManager.NowData.Quest_Dorchi = 2;
	}
	public void KeyUse()
	{
		PartyInventory.InvenM.DelItem(GameDataEditor.GDEItemKeys.Item_Misc_Item_Key, 3);
	}
	public void GetApple()
	{
		InventoryManager.Reward(ItemBase.GetItem(GameDataEditor.GDEItemKeys.Item_Consume_GoldenApple));
	}

	public void Quest3Need()
	{
		// Both capes are required, and missing either one disables the option; CapeUse removes one
		// of each.
		if (PartyInventory.InvenM.FindItem(GameDataEditor.GDEItemKeys.Item_Equip_SunCape) <= 0 || PartyInventory.InvenM.FindItem(GameDataEditor.GDEItemKeys.Item_Equip_CrescentCape) <= 0)
		{
			Dialogue.conversationOptionIsDisabled = true;
		}
	}
	public void EndEnable3()
	{
		End = true;
		SaveManager.NowData.Quest_Dorchi = 3;
	}
	public void UnlockTwins()
	{
		// Unlocks the blue and red twin characters with two separate calls.
		UnlockWindow.Unlock(GameDataEditor.GDEItemKeys.UnlockWindow_Unlock_Twins_Blue, SaveManager.NowData.unlockList.UnlockCharacter, GameDataEditor.GDEItemKeys.Character_TW_Blue, true, true);
		UnlockWindow.Unlock(GameDataEditor.GDEItemKeys.UnlockWindow_Unlock_Twins_Red, SaveManager.NowData.unlockList.UnlockCharacter, GameDataEditor.GDEItemKeys.Character_TW_Red, true, true);
	}
	public void CapeUse()
	{
		PartyInventory.InvenM.DelItem(GameDataEditor.GDEItemKeys.Item_Equip_CrescentCape, 1);
		PartyInventory.InvenM.DelItem(GameDataEditor.GDEItemKeys.Item_Equip_SunCape, 1);
	}
}
