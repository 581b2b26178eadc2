using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameDataEditor;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The Ark between runs: Lucy's room and the hall, its people, the lab, the vending machine, the
	// mirror, and the mode and party select that start a run.
	public class ArkTests
	{
		static Play Field(string saveDir = null)
		{
			return Play.Start("Field", saveDir);
		}

		// The first start plays the prologue and ends in Lucy's room.
		static Play Wake(string saveDir = null)
		{
			Play play = Field(saveDir);
			play.Run("wait 2", "key Space", "wait 0.5", "key Space", "wait 12");
			return play;
		}

		[Fact]
		public void WalkTheArkAndTalk()
		{
			Play play = Wake();
			string room = play.Run("show FieldMap/");
			Assert.Contains("FieldMap/LucyRoom/StartDoor", room);
			Assert.DoesNotContain("FieldMap/MainArk", room);

			// Through the door to the hall, down to Miya, E.
			string hall = play.Run("hold D", "wait 0.7", "release D", "wait 0.5", "show FieldMap/");
			Assert.Contains("FieldMap/MainArk/NPCs/Miya", hall);
			Assert.DoesNotContain("FieldMap/LucyRoom", hall);
			string talk = play.Run("hold S", "wait 0.35", "release S", "wait 0.3", "key E", "wait 1", "show MainText");
			Assert.Contains("MainText: Miya: 어서 와, 루시.", talk);
			play.Run("key Space", "wait 1");
			Assert.True(SaveManager.NowData.MiyaTalk);

			// Back up to Lucy's room and the light switch.
			string back = play.Run("hold W", "wait 1.2", "release W", "wait 1", "show FieldMap/");
			Assert.Contains("FieldMap/LucyRoom/RoomSwitch", back);
			RoomSwitch light = Object.FindObjectOfType<RoomSwitch>();
			play.Run("hold A", "wait 0.5", "release A", "wait 0.5", "key E", "wait 1");
			Assert.True(light.LightOut);
			Assert.False(light.Lamp.LightOn);
		}

		// A later start (some runs played, the tutorial done), on a save whose fields are set first.
		internal static Play Later(int timeMoney = 0, string saveDir = null)
		{
			Play first = Field(saveDir);
			first.Run("wait 0.1");
			SaveManager.NowData.TryNum = 2;
			SaveManager.NowData.TutorialEnd = true;
			SaveManager.NowData.TimeMoney = timeMoney;
			SaveManager.savemanager.Save();
			Play later = Field(first.SaveDir);
			// Lucy wakes: she can move once the room has faded in.
			later.Run("wait 3");
			return later;
		}

		[Fact]
		public void LaterStartsWakeInLucysRoom()
		{
			Play later = Later();
			string shown = later.Run("show");
			Assert.Contains("FieldMap/LucyRoom/NomalDoor", shown);
			Assert.DoesNotContain("MainText: ???", shown);
			// Down the hall past Miya to Azar, E.
			Assert.Contains("MainText: Azar: ...", later.Run("hold D", "wait 0.7", "release D", "wait 0.5", "hold A", "wait 0.2", "release A", "hold S", "wait 0.8",
				"release S", "wait 0.3", "key E", "wait 1", "show MainText"));
		}
	

		[Fact]
		public void LabUpgradePaysTimeMoneyAndIsKept()
		{
			Play play = Later(timeMoney: 7);
			Assert.Contains("MainUICanvas/TimeMoney/Text: 7", play.Run("wait 0.1", "show TimeMoney"));
			string lab = play.Run(ToLab.Concat(new[] { "click UI/Store/Lab", "wait 0.5", "show UpgradeList" }).ToArray());
			Assert.Contains("ArkUpgradeButton(Clone)/Name: Neckless1", lab);
			Assert.Contains("ArkUpgradeButton(Clone)/Price: 5", lab);
			string bought = play.Run("click Neckless1", "wait 0.5", "show UnlockWindow");
			Assert.Contains("Neckless1", bought);
			Assert.Contains("MainUICanvas/TimeMoney/Text: 2", play.Run("wait 0.1", "show TimeMoney"));

			// The save keeps it: the next visit offers the next necklace instead.
			Play again = Later(timeMoney: 2, saveDir: play.SaveDir);
			Assert.Contains("Neckless1", SaveManager.NowData.unlockList.UnlockItems);
			string next = again.Run(ToLab.Concat(new[] { "click UI/Store/Lab", "wait 0.5", "show UpgradeList" }).ToArray());
			Assert.DoesNotContain("Name: Neckless1", next);
			Assert.Contains("Name: Neckless2", next);
		}

		[Fact]
		public void LabShopDuringARunSellsItsStockThroughTheBuyWindow()
		{
			// Debug mode keeps the first-time tutorials from stopping Lucy.
			Play play = Play.Start("Field", debug: true);
			play.Run("wait 1", "call FieldSystem.PartyAdd Lian", "call FieldSystem.PartyAdd Priest", "call FieldSystem.StageStart", "wait 3");
			// Set-up: no play reaches the Ark with a run going (the tutorial's return, MenuTests' clock tower, comes on a fresh
			// Field, before any run starts), so the story part's return is taken on a started run.
			PlayData.StoryPart = true;
			play.Run("call FieldSystem.ReturnArkButton", "wait 5");
			PlayData.StoryPart = false;
			Assert.True(PlayData.GameStarted);
			List<string> stock = PlayData.StoreItems.Select(i => i.itemkey).ToList();
			Assert.Equal(8, stock.Count);
			Assert.Equal(new[] { GDEItemKeys.Item_Consume_Bread, GDEItemKeys.Item_Misc_Item_Key, GDEItemKeys.Item_Consume_Herb, GDEItemKeys.Item_Consume_SodaWater },
				stock.Take(4));
			Assert.IsType<Item_Equip>(PlayData.StoreItems[4]);
			Assert.All(PlayData.StoreItems.Skip(5), i => Assert.IsType<Item_Skill>(i));

			PlayData.Gold = 100;
			// Lucy walks to the lab, E.
			play.Steer(Object.FindObjectOfType<ArkCode>().MainArk.transform.Find("Lab").position);
			string shelf = play.Run("key E", "wait 1", "click UI/Store/Buy", "wait 0.5", "show ItemList");
			Assert.Equal(8, shelf.Split('\n').Count(l => l.Contains("StoreItemObject(Clone)/Look/Name:")));
			play.Run("click Item Key", "click BuyButton", "wait 0.5", "key Escape", "wait 0.5");
			Assert.Equal(90, PlayData.Gold);
			Assert.Contains(PartyInventory.InvenM.InventoryItems, i => i != null && i.itemkey == GDEItemKeys.Item_Misc_Item_Key);
			Assert.DoesNotContain(PlayData.StoreItems, i => i.itemkey == GDEItemKeys.Item_Misc_Item_Key);
		}

		[Fact]
		public void LabRefusesWithoutTimeMoney()
		{
			Play play = Later(timeMoney: 4);
			string bought = play.Run(ToLab.Concat(new[] { "click UI/Store/Lab", "wait 0.5", "click Neckless1", "wait 0.5", "show" }).ToArray());
			Assert.Contains("ArkUpgradeButton(Clone)/Name: Neckless1", bought);
			Assert.DoesNotContain("UnlockWindow", bought);
			Assert.Equal(4, SaveManager.NowData.TimeMoney);
			Assert.DoesNotContain("Neckless1", SaveManager.NowData.unlockList.UnlockItems);

			// Esc closes the lab back to its menu; Leave closes the menu, and Esc opens the pause.
			string left = play.Run("key Escape", "wait 0.5", "click UI/Field/Object/Leave", "wait 1", "key Escape", "wait 0.5", "show ActiveSlot");
			Assert.DoesNotContain("LabStartUI", left);
			Assert.Contains("PauseWindow(Clone)/Continue", left);
		}
	

		// From Lucy's room to the hall, then along it to the start door, E.
		const string ToHall = "hold D|wait 0.7|release D|wait 0.5";
		internal static readonly string[] ToStartDoor = (ToHall + "|hold D|wait 1|release D|wait 0.3|key E|wait 1.5").Split('|');
		// From the start door on to the stage door, E.
		internal static readonly string[] ToStageDoor = { "hold D", "wait 0.3", "release D", "wait 0.3", "key E", "wait 6" };

		// From Lucy's room to the hall and along it to the lab, E.
		static readonly string[] ToLab = { "hold D", "wait 0.7", "release D", "wait 0.5", "hold A", "wait 0.55", "release A", "wait 0.3", "key E", "wait 1" };

		// From Lucy's room to the hall and along it to the vending machine, E.
		const string ToVending = "hold D|wait 0.7|release D|wait 0.5|hold A|wait 1.05|release A|wait 0.3|key E|wait 1";

		[Fact]
		public void VendingCodesAndCostume()
		{
			Play play = Later(timeMoney: 250);
			string vending = play.Run((ToVending + "|show ChoiceList").Split('|'));
			Assert.Contains("ChoiceButton(Clone)/Button/Text: 고양이 옷 (200)", vending);

			// The cat costume, bought with 200 TimeMoney; then the mirror puts it on.
			play.Run("key Space", "wait 1");
			Assert.Equal(50, SaveManager.NowData.TimeMoney);
			Assert.Contains("skin_3", SaveManager.NowData.unlockList.UnlockItems);
			// W wraps from the first choice to the last, W again up to the costume; E takes it. Lucy stands still while the talk is open.
			play.Run("hold D", "wait 0.25", "release D", "wait 0.5", "key E", "wait 1");
			Vector3 at = FieldSystem.instance.Player.transform.position;
			play.Run("hold A", "wait 0.3", "release A", "key W", "wait 0.2", "key W", "wait 0.2", "key E", "wait 3");
			Assert.Equal(at, FieldSystem.instance.Player.transform.position);
			Assert.Equal("skin_3", SaveManager.NowData.LucySkin);
			Assert.Equal("skin_3", FieldSystem.instance.Playercontrol.Spinedata.initialSkinName);

			// The code machine: a code typed into its field (a click selects it), then Confirm. A wrong code only
			// tells so, a right one unlocks its item and saves.
			play.Run("hold A", "wait 0.25", "release A", "wait 0.5", "key E", "wait 1", "key S", "wait 0.2", "key Space", "wait 1");
			string wrong = play.Run("click UI_Code(Clone)/TextInput", "text bluegogu", "click UI_Code(Clone)/Confirm", "wait 0.5", "show MainUICanvas");
			Assert.Contains("MainUICanvas/ToolTipWindow(Clone)/Description: UI/SmallUI/CodeNull", wrong);
			Assert.DoesNotContain("UnlockWindow", wrong);
			// A new click on the field selects its text, so the code typed replaces it; Backspace takes back a slip.
			play.Run("click UI_Code(Clone)/TextInput", "text bluegogumax", "key Backspace");
			string right = play.Run("click UI_Code(Clone)/Confirm", "wait 0.5", "show ActiveSlot");
			Assert.Contains("UnlockWindow(Clone)/Desc: SweetPotato", right);
			Assert.DoesNotContain("UI_Code(Clone)", right);
			string saved = File.ReadAllText(Path.Combine(play.SaveDir, "Save1.sav"));
			Assert.Contains("<SaveedKey>SweetPotato</SaveedKey>", saved);
			Assert.Contains("<string>bluegoguma</string>", saved);

			// The code once more: it is used already, and the tooltip says so.
			string used = play.Run("click UnlockWindow(Clone)/Button", "wait 0.5", "key E", "wait 1", "key S", "wait 0.2", "key Space", "wait 1",
				"click UI_Code(Clone)/TextInput", "text bluegoguma", "click UI_Code(Clone)/Confirm", "wait 0.5", "show MainUICanvas");
			Assert.Contains("MainUICanvas/ToolTipWindow(Clone)/Description: UI/SmallUI/CodeIsUnlocked", used);
			Assert.DoesNotContain("UnlockWindow", used);
		}

		[Fact]
		public void MouseUsesAndWalks()
		{
			Play play = Later();
			// A right click uses what Lucy stands on.
			string vending = play.Run((ToVending.Replace("key E", "key Mouse1") + "|show ChoiceList").Split('|'));
			Assert.Contains("ChoiceButton(Clone)/Button/Text: 코드 입력", vending);
			// The held left button walks her toward the pointer (it rests at the screen's lower left corner).
			Vector3 at = FieldSystem.instance.Player.transform.position;
			play.Run("key S", "wait 0.2", "key S", "wait 0.2", "key Space", "wait 1", "hold Mouse0", "wait 0.3", "release Mouse0");
			Vector3 to = FieldSystem.instance.Player.transform.position;
			Assert.True(to.x < at.x - 1 && to.y < at.y - 1, at + " -> " + to);
		}

		[Fact]
		public void VendingRefusesTheCostumeWithoutTimeMoney()
		{
			Play play = Later(timeMoney: 150);
			play.Run(ToVending.Split('|'));
			play.Run("key Space", "wait 1");
			Assert.Equal(150, SaveManager.NowData.TimeMoney);
			Assert.DoesNotContain("skin_3", SaveManager.NowData.unlockList.UnlockItems);
		}
	

		// A right click on a character's face in the party select grid (a left one only shows the character).
		static void Pick(Play play, string character)
		{
			play.Run("rclick CharacterButton(Clone)/Face/" + character + "_FaceOriginChar(Clone)");
		}

		static int[] Slots() => Object.FindObjectOfType<StartPartySelect>().Selected.Select(a => a.CharacterNum).ToArray();

		// The start door opens the mode select; Normal plays its exit clip, at whose end the party select opens. A left click
		// on a face shows the character, its Input button takes it. Expert, Apply, the stage door: the run starts, and counts
		// for its members (Control's NPC shows in the Ark from then on).
		[Fact]
		public void ModeAndPartySelectStartARun()
		{
			Play play = Later();
			Assert.Contains("UI_ModeSelect(Clone)", play.Run(ToStartDoor.Append("show ActiveSlot").ToArray()));
			string party = play.Run("click UI_ModeSelect(Clone)/Nomal", "wait 1", "show MainUICanvas");
			Assert.DoesNotContain("UI_ModeSelect(Clone)", party);
			Assert.Contains("Align/CharacterButton(Clone)/Face/Lian_FaceOriginChar(Clone)", party);
			Assert.False(SaveManager.NowData.GameOptions.CasualMode);

			play.Run("click Lian_FaceOriginChar(Clone)", "click InputButton", "click Control_FaceOriginChar(Clone)", "click InputButton");
			StartPartySelect select = Object.FindObjectOfType<StartPartySelect>();
			Assert.Equal(new[] { "Lian", "Control" }, Slots().Select(i => select.Chars[i].Key));
			play.Run("click SelectDifficulty/OriginN", "wait 0.2", "click StartPartySelect(Clone)/Apply", "wait 0.5");
			Assert.Equal(new[] { "Lian", "Control" }, PlayData.TSavedata.Party.Select(c => c.KeyData));
			Assert.Equal(2, SaveManager.NowData.GameOptions.Difficulty);
			Assert.Equal("Lian", PlayData.TSavedata.LastPickChar1);

			// The stage door (past the party select's tutorial page, closed with its Next button): the first stage, with
			// the starting items (one bread on Expert).
			play.Run("click TutorialObject(Clone)/Window/Next", "wait 0.5");
			string stage = play.Run(ToStageDoor.Append("show FieldMap/").ToArray());
			Assert.Contains("FieldMap/StageField(Clone)", stage);
			Assert.DoesNotContain("FieldMap/MainArk", stage);
			List<string> items = PartyInventory.InvenM.InventoryItems.Where(i => i != null).Select(i => i.itemkey).ToList();
			Assert.Contains("LucysNecklace", items);
			Assert.Contains("Item_Key", items);
			Assert.Equal(1, PartyInventory.InvenM.InventoryItems.First(i => i != null && i.itemkey == "Bread").StackCount);

			// The game closes (the run is not kept); the next start's Ark shows Control's NPC, not Priest's.
			UnityEngine.Host.EngineLoop.Quit();
			string npcs = Field(play.SaveDir).Run(("wait 3|" + ToHall + "|show NPCs/MainNPC").Split('|'));
			Assert.Contains("NPCs/MainNPC3", npcs);
			Assert.DoesNotContain("NPCs/MainNPC4", npcs);
		}

		// A Hope mode run that reached its first stage, then the game was closed; the next start wakes in the Ark.
		static Play KeptHopeRun()
		{
			Play first = Field();
			first.Run("wait 1", "call FieldSystem.PartyAdd Lian", "call FieldSystem.PartyAdd Priest");
			SaveManager.NowData.TryNum = 2;
			SaveManager.NowData.TutorialEnd = true;
			SaveManager.NowData.ModeSelectView = true;
			SaveManager.NowData.GameOptions.CasualMode = true;
			first.Run("call FieldSystem.StageStart", "wait 1");
			SaveManager.savemanager.Save();
			Play later = Field(first.SaveDir);
			later.Run(("wait 3|" + ToHall).Split('|'));
			return later;
		}

		[Fact]
		public void HopeModeRunKeptIsShownAtTheDoorAndResumedThroughIt()
		{
			Play later = KeptHopeRun();
			Assert.True(Object.FindObjectOfType<ArkCode>().HopemodeObject.activeSelf);
			Assert.Empty(PlayData.TSavedata.Party);
			string info = later.Run(ToStartDoor.Skip(4).Append("show ActiveSlot").ToArray());
			Assert.Contains("HopemodeinfoUI(Clone)", info);
			Assert.DoesNotContain("StartPartySelect", info);

			string stage = later.Run(ToStageDoor.Append("show FieldMap/").ToArray());
			Assert.Contains("FieldMap/StageField(Clone)", stage);
			Assert.Equal(new[] { "Lian", "Priest" }, PlayData.TSavedata.Party.Select(c => c.KeyData));
		}

		// The kept run's sign offers to end it: its run save is deleted, and the start door opens the party select.
		[Fact]
		public void HopeModeIsLeftThroughItsSign()
		{
			Play later = KeptHopeRun();
			later.Run("hold D", "wait 0.4", "release D", "hold S", "wait 0.3", "release S", "wait 0.3", "key E", "wait 1");
			Assert.Contains("Lucy: 희망 모드를 끝낼까?", later.Run("show MainText"));
			later.Run("key E", "wait 1");
			Assert.False(File.Exists(Path.Combine(later.SaveDir, "Save0.sav")));
			Assert.Contains("Lucy: 희망 모드는 끝났다.", later.Run("key E", "wait 1", "show MainText"));
			string party = later.Run("key Space", "wait 1", "hold W", "wait 0.3", "release W", "hold D", "wait 0.6", "release D", "wait 0.3", "key E", "wait 1.5", "show MainUICanvas");
			Assert.Contains("StartPartySelect(Clone)/ModeSelect/HopeMode", party);
			Assert.DoesNotContain("HopemodeinfoUI", party);

			// The mode it shows, clicked, goes back to the mode select: Normal is picked for the runs from now on.
			string mode = later.Run("click StartPartySelect(Clone)/ModeSelect", "wait 0.5", "click UI_ModeSelect(Clone)/Nomal", "wait 1", "show ModeSelect");
			Assert.Contains("StartPartySelect(Clone)/ModeSelect/NomalMode", mode);
			Assert.DoesNotContain("HopeMode", mode);
			Assert.False(SaveManager.NowData.GameOptions.CasualMode);
		}

		[Fact]
		public void PartySelectRosterAndLockedPicks()
		{
			Play play = Later();
			play.Run(ToStartDoor.Concat(new[] { "click UI_ModeSelect(Clone)/Nomal", "wait 1" }).ToArray());
			StartPartySelect select = Object.FindObjectOfType<StartPartySelect>();
			GDEDataManager.GetAllDataKeysBySchema(GDESchemaKeys.Character, out List<string> keys);
			Assert.Equal(keys.Where(k => !new GDECharacterData(k).Off), select.Chars.Select(c => c.Key));
			// Locked ones show their lock and no role until the save unlocks them.
			CharacterButton queen = Object.FindObjectsOfType<CharacterButton>().First(b => b.Face != null && b.Face.name.StartsWith("Queen_"));
			Assert.True(queen.Lock);
			Assert.False(queen.Role.gameObject.activeSelf);

			Pick(play, "Queen");
			Assert.All(Slots(), n => Assert.Equal(-1, n));
			Pick(play, "Lian");
			Pick(play, "Lian");
			Assert.Equal(new[] { "Lian" }, Slots().Where(n => n != -1).Select(n => select.Chars[n].Key));
			Assert.False(select.Apll.gameObject.activeSelf);

			// The mode select shows the first time only (past the party select's tutorial page).
			string again = play.Run("click TutorialObject(Clone)/Window/Next", "wait 0.5", "key E", "wait 1.5", "show MainUICanvas");
			Assert.DoesNotContain("UI_ModeSelect", again);
			Assert.Equal(2, Object.FindObjectsOfType<StartPartySelect>().Length);
		}
	}
}
