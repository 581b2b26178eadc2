/*
 * Drives the camp screen for the Camp passed to Init. Init heals or revives the party once per
 * camp and decides whether the add-party button shows. The button handlers open sub-screens or
 * advance the camp, and Update greys out buttons each frame from the Camp's flags. CasualPartyAdd
 * keeps the End button disabled until a party member is added or the camp ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class CampUI : UI
{

	public Camp MainCampScript;
	public ChoiceButton Button_AddParty;
	public ChoiceButton Button_End;
	public ChoiceButton Button_Identify;
	public GameObject Campview;
	public GameObject CampIdentiftUI;
	public VerticalLayoutGroup VerticalLayout;
	public bool CasualPartyAdd;

	public Color textColor;

	// Update is called once per frame
	void Update()
	{
		if (MainCampScript.AddParty)
		{
			Button_AddParty.Disable();
		}

		if (MainCampScript.Identify)
		{
			Button_Identify.Disable();
		}

		// Once the camp has ended, the casual-mode lock is lifted so the End button works for the
		// final press in HealButton.
		if (MainCampScript.CampEnd)
			CasualPartyAdd = false;

		if (CasualPartyAdd)
		{
			Button_End.Disable();
		}
		else
		{
			Button_End.text.color = textColor;
		}

		if (Input.GetKeyDown(KeyCode.Tab))
		{
			UIManager.CharstatOpen();
		}
	}

	public void Init(Camp Sc)
	{
		MainCampScript = Sc;

		// Healed is stored on the Camp, so opening this UI again for the same camp does not heal
		// twice.
		if (!MainCampScript.Healed)
		{
			MainCampScript.Healed = true;
			
			foreach (Character character in PlayData.TSavedata.Party)
			{
				bool Rev = false;
				if (character.Incapacitated == true)
				{
					character.Incapacitated = false;
					character.Hp = 1;
					Rev = true;
					if (SaveManager.NowData.GameOptions.Difficulty == 0)
					{
						character.HealHP((int)Misc.PerToNum(character.get_stat.maxhp, 18), true);

					}
					else if (SaveManager.NowData.GameOptions.Difficulty == 2)
					{
						character.HealHP((int)Misc.PerToNum(character.get_stat.maxhp, 10), true);

					}
				}

				// For revived characters, difficulty 0 passes 18 to PerToNum and 2 passes 10.
				// Difficulty 1 gets a further 60 because its branch ignores Rev, and any other
				// difficulty leaves them at 1 HP. Characters who were not revived get 20 on
				// difficulty 2, 60 on difficulty 1, and 35 otherwise.
				if (SaveManager.NowData.GameOptions.Difficulty == 2)
				{
					if (Rev == false)
					{
						character.HealHP((int)Misc.PerToNum(character.get_stat.maxhp, 20), true);
					}
				}
				else if(SaveManager.NowData.GameOptions.Difficulty == 1)
				{
					character.HealHP((int)Misc.PerToNum(character.get_stat.maxhp, 60), true);
				}
				else if(Rev == false)
				{
					character.HealHP((int)Misc.PerToNum(character.get_stat.maxhp, 35), true);
				}

				if (character.Passive != null)
				{
					if (character.Passive is IP_CampFire)
					{
						(character.Passive as IP_CampFire).Camp();
					}
				}
			}
		}

		if (PlayData.TSavedata.StageNum == 1|| PlayData.TSavedata.StageNum == 3)
		{
			if (SaveManager.NowData.GameOptions.CasualMode)
			{
				CasualPartyAdd = true;
			}
			Button_AddParty.gameObject.SetActive(true);
		}
		else
		{
			Button_AddParty.gameObject.SetActive(false);
		}

		// Disabling the layout group, calling SetLayoutVertical and re-enabling it re-lays out the
		// buttons after the add-party button's visibility has changed.
		VerticalLayout.enabled = false;
		VerticalLayout.SetLayoutVertical();
		VerticalLayout.enabled = true;
	}

	public void PartyAdd()
	{
		if (MainCampScript.AddParty == false)
		{
			GameObject UI = UIManager.InstantiateActive(UIManager.inst.PartyAddUI);
			UI.GetComponent<StartPartySelect>().Init(1, PlayData.TSavedata.Party.Count, MainCampScript);
			DarkTonic.MasterAudio.MasterAudio.PlaySound("Flare");
			MainCampScript.AddParty = true;
			Button_AddParty.Disable();
			CasualPartyAdd = false;
		}
	}

	public void HealButton()
	{
		// The first press starts the Camp's end coroutine on FieldSystem.instance. Once CampEnd is
		// set, the next press adds the new party and destroys this UI.
		if (!CasualPartyAdd)
		{
			if (!MainCampScript.CampEnd)
			{
				FieldSystem.instance.StartCoroutine(MainCampScript._CampEnd());
			}
			else
			{
				MainCampScript.NewPartyadd();
				SelfDestroy();
			}
		}
	}

	public void CampButton()
	{
		UIManager.InstantiateActive(Campview).GetComponent<UI_Camp>().Main = this;
	}

	public void Identify()
	{
		if (!MainCampScript.Identify)
		{
			UIManager.InstantiateActive(CampIdentiftUI).GetComponent<UI_IdentifyCamp>().MainCamp = MainCampScript;
		}

	}
}
