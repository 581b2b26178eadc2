using System.Collections.Generic;
using System.Linq;
using GameDataEditor;
using Xunit;

namespace Game.Tests
{
	// Battles started from the field: entering, the player turn, the enemy turn, and the end (win or loss).
	public class BattleTests
	{
		// The field with Lian (and Azar) in the party and a battle against QUEUE under way.
		static Play Battle(string queue, params string[] party)
		{
			Play play = Play.Start("Field");
			foreach (string key in party.Length == 0 ? new[] { "Lian" } : party)
				play.Run("call FieldSystem.PartyAdd " + key);
			play.Run("wait 1", "call FieldSystem.BattleStart " + queue + " TestMap", "wait 5");
			return play;
		}

		[Fact]
		public void EnteringShowsTheHandTheHpAndTheEnemyCasts()
		{
			Play play = Battle("TestQueue", "Lian", "Azar");
			string shown = play.Run("show");
			Assert.Contains("BattleMap/AllyPos/Lian/HP: 40/40", shown);
			Assert.Contains("BattleMap/AllyPos/Azar/HP: 30/30", shown);
			Assert.Contains("BattleMap/MonsterPos/E_Slime/EnemyUI/HP: 13", shown);
			Assert.Contains("E_Slime/EnemyUI/Cast0/Turn: 1", shown);
			Assert.Contains("SkillWindow/SkillButton(Clone)/Card/Name: DefultSkill 0", shown);
			Assert.Contains("BattleActWindow/MP: 99999", shown);
			// The first hand: two cards, and one more per ally.
			Assert.Equal(4, shown.Split("/Card/Name:").Length - 1);
		}

		[Fact]
		public void ACardPlayedOnTheMarkedEnemyHitsItAndCostsItsAp()
		{
			Play play = Battle("TestQueue");
			string marked = play.Run("key 1", "wait 0.5", "show TargetSelect3D");
			Assert.Contains("BattleMap/TargetSelect3D/TargetSelect(Clone)", marked);
			string shown = play.Run("key E", "wait 4", "show");
			Assert.Contains("BattleMap/MonsterPos/E_Slime/EnemyUI/HP: 7", shown);
			Assert.Contains("BattleActWindow/MP: 99998", shown);
			Assert.DoesNotContain("TargetSelect(Clone)", shown);
		}

		[Fact]
		public void ACardClickedAndThenAnEnemyClickedHitsThatEnemy()
		{
			Play play = Battle("Q_S1_A");
			// In the seeded run the rat dodges the first card and takes the second.
			string shown = play.Run("click DefultSkill 0", "wait 0.5", "click MonsterPos/E_Rat/CharImage", "wait 4",
				"click DefultSkill 1", "wait 0.5", "click MonsterPos/E_Rat/CharImage", "wait 4", "show EnemyUI/HP");
			Assert.Contains("E_Slime/EnemyUI/HP: 13", shown);
			Assert.Contains("E_Rat/EnemyUI/HP: 7", shown);
		}

		[Fact]
		public void ACardCostingMoreApThanLeftIsRefused()
		{
			Play play = Play.Start("Field");
			play.Run("call FieldSystem.PartyAdd Lian", "wait 1", "call PlayData.set_AP 0", "call FieldSystem.BattleStart TestQueue TestMap", "wait 5");
			Assert.Contains("BattleActWindow/MP: 0", play.Run("show MP"));
			string shown = play.Run("key 1", "wait 0.5", "key E", "wait 4", "show");
			Assert.DoesNotContain("TargetSelect(Clone)", shown);
			Assert.Contains("E_Slime/EnemyUI/HP: 13", shown);
		}

		[Fact]
		public void DiscardingRedrawsAndTheBasicSkillAndWaitNeedNoCard()
		{
			Play play = Battle("TestQueue");
			// A lone ally's first hand is three cards; the discarded one is redrawn from the deck, which then takes the
			// used pile back.
			string discarded = play.Run("hold LeftShift", "key 1", "release LeftShift", "wait 2", "show BattleActWindow");
			Assert.Contains("BattleActWindow/TrashNum: 0", discarded);
			Assert.Contains("BattleActWindow/DeckNum: 1", discarded);
			Assert.DoesNotContain("TrashBadge/Num", discarded);
			Assert.DoesNotContain("Card/Name: DefultSkill 1", discarded);
			Assert.Equal(3, discarded.Split("/Card/Name:").Length - 1);

			string basic = play.Run("key F1", "wait 0.5", "key E", "wait 8", "show");
			Assert.Contains("E_Slime/EnemyUI/HP: 4", basic);
			Assert.Contains("BattleActWindow/TrashNum: 0", basic);

			string waited = play.Run("click WaitButton", "wait 4", "show WaitBadge");
			Assert.DoesNotContain("WaitBadge/Num", waited);
		}

		// The used pile goes back into the emptied deck and the hand keeps filling.
		[Fact]
		public void TheHandKeepsDrawingAfterTheDeckEmpties()
		{
			Play play = Battle("TestQueue");
			string shown = play.Run("key 1", "wait 0.5", "key E", "wait 8", "key Q", "wait 8", "show BattleActWindow");
			Assert.Contains("BattleActWindow/DeckNum: 0", shown);
			Assert.Contains("BattleActWindow/TrashNum: 0", shown);
			Assert.Equal(4, shown.Split("/Card/Name:").Length - 1);
		}

		[Fact]
		public void AllAlliesDeadEndsTheRunOnTheGameOverScreen()
		{
			Play play = Battle("TestQueue_Boss");
			Assert.Contains("E_TestBoss/EnemyUI/Cast0/Turn: 0", play.Run("show Turn"));
			// At the turn end the enemy's cast hits and a new round starts: allies are not dead at 0 HP or below, only near death.
			string shown = play.Run("key Q", "wait 8", "show");
			Assert.Contains("BattleMap/AllyPos/Lian/HP: -136/40", shown);
			Assert.Contains("E_TestBoss/EnemyUI/Cast0/Turn: 0", shown);
			Assert.DoesNotContain("GameOverUI", shown);

			shown = play.Run("key Q", "wait 8", "show");
			Assert.Contains("GameOverUI(Clone)/LoopNum", shown);
			Assert.DoesNotContain("BattleMap", shown);
		}

		[Fact]
		public void AllEnemiesDeadOpensTheRewardAndReturnsToTheField()
		{
			Play play = Battle("TestQueue_Weak");
			string shown = play.Run("key 1", "wait 0.5", "key E", "wait 6", "show");
			Assert.Contains("RewardUI(Clone)/Align/InventorySlot(Clone)/Gold/StackText: 15", shown);
			Assert.DoesNotContain("BattleMap", shown);
			int gold = PlayData.Gold;
			string taken = play.Run("key E", "wait 1", "show RewardUI");
			Assert.DoesNotContain("StackText", taken);
			Assert.Equal(gold + 15, PlayData.Gold);
		}

		[Fact]
		public void ABossWinRecordsTheKillAndOnlyTheLastStagesBossClearsTheRun()
		{
			Play play = Battle("TestQueue_WeakBoss");
			play.Run("key 1", "wait 0.5", "key E", "wait 6");
			Assert.Contains(SaveManager.NowData.statistics.BossKills, b => b.BossKey == "TestQueue_WeakBoss" && b.KillNum == 1);
			Assert.False(PlayData.TSavedata.GameClear);

			// The last stage's boss on hope mode's expert difficulty counts a hope expert clear apart from the plain expert one
			// (the plain clear: MenuTests' final camp).
			PlayData.TSavedata.StageNum = 5;
			SaveManager.NowData.GameOptions.Difficulty = 2;
			SaveManager.NowData.GameOptions.CasualMode = true;
			play.Run("click GetAll", "wait 1", "call FieldSystem.BattleStart TestQueue_WeakBoss TestMap", "wait 5", "key 1", "wait 0.5", "key E", "wait 6");
			Assert.Contains(SaveManager.NowData.statistics.BossKills, b => b.BossKey == "TestQueue_WeakBoss" && b.KillNum == 2);
			Assert.True(PlayData.TSavedata.GameClear);
			Statistics_Character lian = SaveManager.NowData.statistics.GetCharData("Lian");
			Assert.Equal((0, 0, 1), (lian.NomalClear, lian.ExpertClear, lian.HopeExpertClear));
		}

		// The enemy's skill carries S_Heal100Per, whose hit heals the target by 100% of its max HP.
		[Fact]
		public void ASkillExtensionChangesTheTargetsHpAsItSays()
		{
			Play play = Battle("TestQueue_Ext");
			string numbers = play.Run("key Q", "wait 1.5", "show EffectView");
			Assert.Contains("EffectView(Clone)/Text: 9", numbers);
			Assert.Contains("EffectView(Clone)/Text: 40", numbers);
			Assert.Contains("BattleMap/AllyPos/Lian/HP: 40/40", play.Run("wait 6", "show HP"));
		}

		// Hein 0's extension (its class, named by the skill's data) adds a second enemy to the hit.
		[Fact]
		public void Hein0HitsTwoEnemies()
		{
			Play play = Play.Start("Field");
			play.Run("call FieldSystem.PartyAdd Hein", "wait 1");
			PlayData.TSavedata.Party[0].Skills = new List<GDESkillData> { new GDESkillData("S_Hein_0") };
			string shown = play.Run("call FieldSystem.BattleStart Q_S1_A TestMap", "wait 5", "key 1", "wait 0.5", "key E", "wait 4", "show EnemyUI/HP");
			Assert.Contains("E_Slime/EnemyUI/HP: 7", shown);
			Assert.Contains("E_Rat/EnemyUI/HP: 7", shown);
		}

		// Lian protects Azar (the buff another job's skill gives): the boss's hit aimed at Azar lands on Lian.
		[Fact]
		public void AProtectionBuffTakesAnEnemysHitForTheProtected()
		{
			Play play = Battle("TestQueue_Boss", "Azar", "Lian");
			BattleSystem.instance.AllyList[0].BuffAdd(GDEItemKeys.Buff_B_Common_Protection, BattleSystem.instance.AllyList[1]);
			string shown = play.Run("wait 0.5", "key Q", "wait 8", "show HP");
			Assert.Contains("AllyPos/Azar/HP: 30/30", shown);
			Assert.DoesNotContain("AllyPos/Lian/HP: 40/40", shown);
		}

		// The enemy's hit carries Rest with no chance against the target's resistance.
		[Fact]
		public void AResistedDebuffShowsItsText()
		{
			Play play = Battle("TestQueue_Rest");
			Assert.Contains("EffectView(Clone)/Text2: Common Rest UI/Battle/DebuffResist", play.Run("key Q", "wait 1.5", "show Text2"));
		}

		// The Witch acts by AI_Witch: alone, she calls her servants; her passive puts its card in the hand.
		[Fact]
		public void TheWitchBossActsByItsAi()
		{
			Play play = Battle("Queue_Witch");
			Assert.Contains("Card/Name: Witch P 0", play.Run("wait 5", "show Card/Name"));
			string shown = play.Run("key Q", "wait 8", "show MonsterPos");
			Assert.Contains("MonsterPos/E_Slime/EnemyUI", shown);
			Assert.Contains("MonsterPos/E_Rat/EnemyUI", shown);
		}

		// A later stage's boss, walked to and entered with E, is one its stage's pool gives an AI: the second stage's
		// BombClown calls a balloon in its first turn. The stage's field knights cast Rest.
		[Fact]
		public void ALaterStagesBossActsByItsAiAndItsKnightsCastRest()
		{
			Play play = Play.Stage(() => PlayData.TSavedata.StageNum = 2);
			play.Walk(Nearest().Pos);
			Assert.Contains("Text2: Common Rest", play.Run("wait 5", "key Q", "wait 8", "key Q", "wait 1.5", "show Text2"));

			play = Play.Stage(() =>
			{
				PlayData.TSavedata.StageNum = 2;
				new GDEStageData(GDEItemKeys.Stage_Stage2_1).EnemyNum = 0;
			});
			play.Use(GDEItemKeys.FieldObject_F1_Mansion);
			Assert.Equal(GDEItemKeys.EnemyQueue_Queue_S2_BombClown, PlayData.BattleQueue);
			Assert.Contains("MonsterPos/S2_Pierrot_Ballon/EnemyUI", play.Run("wait 4", "key Q", "wait 8", "show MonsterPos"));
		}

		// A buff stacked on a character shows its icon under it with the count: Control's S_Control_3, played twice, marks the
		// enemy twice (the mark stacks up to three).
		[Fact]
		public void AStackedBuffShowsItsIconAndCountUnderItsHolder()
		{
			Play play = Play.Start("Field");
			play.Run("call FieldSystem.PartyAdd Control", "wait 1");
			PlayData.TSavedata.Party[0].Skills = new List<GDESkillData> { new GDESkillData("S_Control_3"), new GDESkillData("S_Control_3") };
			string shown = play.Run("call FieldSystem.BattleStart TestQueue TestMap", "wait 5", "key 1", "wait 0.5", "key E", "wait 5", "show Buffs");
			Assert.Contains("E_Slime/EnemyUI/Buffs/GUI_BuffIcon_Gameobject(Clone)/Icon", shown);
			Assert.DoesNotContain("StackText: ", shown);
			Assert.Contains("E_Slime/EnemyUI/Buffs/GUI_BuffIcon_Gameobject(Clone)/StackText: 2", play.Run("key 1", "wait 0.5", "key E", "wait 2", "show Buffs"));
		}

		// Stage1_2's Golem, walked to and entered with E, marks a card of the hand once it is drawn and picks its third skill
		// while a card holds the mark; the marked card thrown (Shift and its key), its cast is picked again.
		[Fact]
		public void TheGolemCastsItsThirdSkillWhileTheHandHoldsItsMark()
		{
			Play play = Play.Stage(() =>
			{
				PlayData.TSavedata.StageNum = 1;
				GDEStageData stage = new GDEStageData(GDEItemKeys.Stage_Stage1_2);
				stage.Bosses = new List<GDEEnemyQueueData> { new GDEEnemyQueueData("Q_Golem") };
				stage.Set_Bosses();
				stage.EnemyNum = 0;
			});
			play.Walk(StageSystem.instance.Map.EventTileList.First(t => t.Info.Type is TileTypes.Boss).Pos);
			play.Run("key E", "wait 6");
			Assert.Equal("Q_Golem", PlayData.BattleQueue);
			Assert.Contains(BattleSystem.instance.EnemyCastSkills, c => c.skill.MySkill.KeyID == GDEItemKeys.Skill_S_Golem_3);
			int marked = BattleSystem.instance.AllyTeam.Skills.FindIndex(s => s.ExtendedFind("Extended_Golem_P_0") != null);
			play.Run("hold LeftShift", "key " + (marked + 1), "release LeftShift", "wait 2");
			Assert.DoesNotContain(BattleSystem.instance.EnemyCastSkills, c => c.skill.MySkill.KeyID == GDEItemKeys.Skill_S_Golem_3);
			// Its turn is a plain attack; the next hand is marked again and the Golem casts its third skill (its line).
			Assert.DoesNotContain("Golem_1", play.Run("key Q", "wait 2", "show BattleTalkText"));
			Assert.Contains("BattleTalkText(Clone)/Text: CharText/Enemy/Golem_1", play.Run("wait 6", "key Q", "wait 2", "show BattleTalkText"));
			// The line closes after its hold, and no card of the draw is left flying over the deck.
			string shown = play.Run("wait 6", "show BattleTalkText", "show Deck");
			Assert.DoesNotContain("BattleTalkText", shown);
			Assert.DoesNotContain("CardView(Clone)", shown);
		}

		static MapTile Nearest()
		{
			return StageSystem.instance.Map.EventTileList.Where(t => t.Info.Type is TileTypes.Monster).OrderBy(t => MapTile.Distance(StageSystem.instance.PlayerPos, t.Pos)).First();
		}

		// A won fight on a stage's monster tile gives the field back: the player walks on into the next monster.
		[Fact]
		public void AfterAWinOnAMonsterTileThePlayerWalksIntoTheNext()
		{
			Play play = Play.Stage();
			play.Walk(Nearest().Pos);
			play.Run("wait 5");
			// The fight nearly won (the battle's own job): each card played kills.
			foreach (BattleEnemy enemy in BattleSystem.instance.EnemyList)
				enemy.Info.Hp = 1;
			for (int i = 0; i < 4 && play.Run("show BattleMap").Contains("BattleMap/"); i++)
				play.Run("key 1", "wait 0.5", "key E", "wait 4");
			play.Run("wait 3", "key E", "wait 1");
			MapTile next = Nearest();
			play.Walk(next.Pos);
			Assert.DoesNotContain(next, StageSystem.instance.Map.EventTileList);
			Assert.Contains("BattleMap/MonsterPos/", play.Run("wait 5", "show MonsterPos"));
		}
	}
}
