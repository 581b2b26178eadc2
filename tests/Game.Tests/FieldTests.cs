using System;
using System.Linq;
using GameDataEditor;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// The stage map of a run: building it, walking it, its objects and loot, and going on to the next stage.
	public class FieldTests
	{
		// A first stage with no monsters on its tiles, so Lucy walks to any object.
		static Play Clear()
		{
			return Play.Stage(() => new GDEStageData(GDEItemKeys.Stage_Stage1_1).EnemyNum = 0);
		}

		// Starts the stage again until its drawn objects include what the test needs (the small events are drawn at random).
		static void Until(Play play, Func<MapTile, bool> wanted)
		{
			for (int i = 0; i < 40 && !StageSystem.instance.Map.EventTileList.Any(wanted); i++)
				play.Run("call FieldSystem.StageStart", "wait 0.1");
			Assert.Contains(StageSystem.instance.Map.EventTileList, t => wanted(t));
		}

		// The stage's opening line read through, and the player free to move again.
		static void Ready(Play play)
		{
			play.Run("wait 2");
			for (int i = 0; i < 10 && UIManager.GetIsdialogue; i++)
				play.Run("key Space", "wait 1");
			play.Run("wait 1.5");
		}

		static bool Guarded(MapTile t)
		{
			return t.TileEventObject != null && t.TileEventObject.Monster;
		}

		static bool Locked(MapTile t)
		{
			return t.TileEventObject != null && t.TileEventObject.Lock && !t.TileEventObject.Monster;
		}

		static bool Open(MapTile t)
		{
			return t.Info.Type is TileTypes.Event && t.TileEventObject != null && !t.TileEventObject.Lock && !t.TileEventObject.Monster;
		}

		static MapTile Find<T>() where T : TileType
		{
			return StageSystem.instance.Map.EventTileList.First(t => t.Info.Type is T);
		}

		static int Revealed(Play play)
		{
			return play.Run("show MiniMap/").Split('\n').Count(l => l.StartsWith("MiniMap/MiniHex"));
		}

		// Walking lifts the fog; a wall stops Lucy (held north, she walks till the wall north of her); M shows the map; a
		// monster's tile starts a battle with one of the stage's enemies.
		[Fact]
		public void WalkingTheMapLiftsTheFogWallsStopLucyAndAMonsterTileStartsABattle()
		{
			Play play = Play.Stage();
			HexMap map = StageSystem.instance.Map;
			Vector2 start = StageSystem.instance.PlayerPos;
			Assert.IsType<TileTypes.Start>(map.MapObject[(int)start.x, (int)start.y].Info.Type);
			int before = Revealed(play);
			Assert.True(before > 0);

			play.Run("hold W", "wait 3", "release W", "wait 0.2");
			MapTile on = map.MapObject[(int)StageSystem.instance.PlayerPos.x, (int)StageSystem.instance.PlayerPos.y];
			Assert.NotEqual(start, on.Pos);
			Assert.False(on.Info.Type.Wall);
			Assert.True(on.NeighborTile(Direction.North).Info.Type.Wall);
			Assert.True(Revealed(play) > before);

			play.Run("key M", "wait 0.2");
			Assert.True(FieldSystem.instance.MiniMap.MapMode);
			play.Run("key M", "wait 0.2");
			Assert.False(FieldSystem.instance.MiniMap.MapMode);

			MapTile monster = map.EventTileList.Where(t => t.Info.Type is TileTypes.Monster).OrderBy(t => MapTile.Distance(on.Pos, t.Pos)).First();
			play.Walk(monster.Pos);
			Assert.DoesNotContain(monster, map.EventTileList);
			Assert.Contains(PlayData.BattleQueue, StageSystem.instance.StageData.FieldEnemy.Select(q => q.Key));
			Assert.IsType<TileTypes.Road>(monster.Info.Type);
		}

		// The seeded stage's open small event is a gold pile: E by it gives its 28 gold in a reward window, taken with E.
		[Fact]
		public void OpeningAFieldObjectGivesItsLootAndTheLockedChestTakesTheKey()
		{
			Play play = Clear();
			MapTile golds = StageSystem.instance.Map.EventTileList.First(Open);
			Assert.Equal("O_S_Golds", golds.TileEventObject.ObjectData.Key);
			PlayData.Gold = 0;
			play.Walk(golds.Pos);
			string reward = play.Run("key E", "wait 1", "show RewardUI");
			Assert.True(golds.TileEventObject.BUseless);
			Assert.True(golds.Info.Type.Eventend);
			Assert.Contains("RewardUI(Clone)/Align/InventorySlot(Clone)/Gold/StackText: 28", reward);
			play.Run("key E", "wait 0.5");
			Assert.DoesNotContain("RewardUI", play.Run("show RewardUI"));
			Assert.Equal(28, PlayData.Gold);

			// The ancient chest takes the run's one key.
			MapTile chest = Find<TileTypes.ItemEvent>();
			play.Walk(chest.Pos);
			play.Run("key E", "wait 1");
			Assert.True(chest.TileEventObject.BUseless);
			Assert.Equal(0, PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Misc_Item_Key));
			Assert.Contains("Potion", play.Run("show RewardUI"));
		}

		[Fact]
		public void ALockedChestWithoutAKeyStaysShut()
		{
			Play play = Clear();
			PartyInventory.InvenM.DelItem(GDEItemKeys.Item_Misc_Item_Key, 1);
			MapTile chest = Find<TileTypes.ItemEvent>();
			play.Walk(chest.Pos);
			play.Run("key E", "wait 1");
			Assert.False(chest.TileEventObject.BUseless);
			Assert.DoesNotContain("RewardUI", play.Run("show RewardUI"));
		}

		// The stage's boss won clears the stage: the next-stage button shows; the Witch's mansion is used up (E by it starts no
		// second battle) and the button is off in the battles after. It takes the party to the camp, whose exit leads on to
		// the next stage.
		[Fact]
		public void TheBossWonClearsTheStageAndTheWayOnLeadsThroughTheCampToTheNextStage()
		{
			Play play = Play.Stage(() => new GDEStageData(GDEItemKeys.Stage_Stage1_1).EnemyNum = 1);
			play.Use(GDEItemKeys.FieldObject_F1_Mansion);
			Assert.Equal(GDEItemKeys.EnemyQueue_Queue_Witch, PlayData.BattleQueue);
			Assert.Equal("", play.Run("show ReturnArk"));
			play.Win();
			Assert.True(StageSystem.instance.ClearMap);
			Assert.Contains("ReturnArk/Button/Text: UI/Field/MoveNextStage", play.Run("click GetAll", "wait 1", "show ReturnArk"));
			Assert.Equal("", play.Run("key E", "wait 5", "show BattleMap"));

			play.Walk(Find<TileTypes.Monster>().Pos);
			Assert.Contains("BattleMap/MonsterPos/", play.Run("wait 5", "show MonsterPos"));
			Assert.Equal("", play.Run("show ReturnArk"));
			play.Win();
			play.Run("click GetAll", "wait 1", "click ReturnArk/Button", "wait 3");
			Assert.Equal(1, PlayData.TSavedata.StageNum);
			Assert.Equal(GDEItemKeys.Stage_Stage_Camp, StageSystem.instance.StageData.Key);
			play.Steer(UnityEngine.Object.FindObjectOfType<Camp>().transform.Find("Exit").position);
			play.Run("key E", "wait 5");
			Assert.Equal(GDEItemKeys.Stage_Stage1_2, StageSystem.instance.StageData.Key);
			Assert.IsType<TileTypes.Start>(StageSystem.instance.Map.MapObject[(int)StageSystem.instance.PlayerPos.x, (int)StageSystem.instance.PlayerPos.y].Info.Type);
		}

		// Sight reaches three steps: at the start only tiles that close are out of the fog, and walking lifts more.
		[Fact]
		public void FogLiftsOnlyWithinSight()
		{
			Play play = Play.Stage();
			HexMap map = StageSystem.instance.Map;
			Vector2 start = StageSystem.instance.PlayerPos;
			foreach (MapTile tile in map.MapObject)
			{
				if (tile.HexTileComponent.On)
					Assert.True(MapTile.Distance(start, tile.Pos) <= 3, tile.Pos + " is lit");
			}
			MapTile far = map.EventTileList.First(t => t.Info.Type is TileTypes.Boss);
			Assert.False(far.HexTileComponent.On);
		}

		// A reward table rolls its amount from x up to y, y itself left out: R_Golds (20 to 40 gold at 100%) gives 20 to 39.
		[Fact]
		public void RewardRollsStayInTheirRange()
		{
			Play play = Play.Stage();
			for (int i = 0; i < 10; i++)
			{
				InventoryManager.Reward(GDEItemKeys.Reward_R_Golds);
				string shown = play.Run("wait 0.1", "show RewardUI(Clone)/Align");
				string amount = shown.Split('\n').Single(l => l.Contains("Gold/StackText: ")).Split(": ")[1];
				Assert.InRange(int.Parse(amount), 20, 39);
				play.Run("click GetAll", "wait 0.3");
			}
		}

		// A guarded object asks first: paying a soul stone sends its monster away with no battle, and the object opens after;
		// fighting starts a battle with one of the stage's event enemies. Either way the guard is gone.
		[Fact]
		public void AGuardIsPaidOffWithASoulStoneOrFought()
		{
			Play play = Clear();
			Until(play, Guarded);
			Ready(play);
			MapTile guarded = StageSystem.instance.Map.EventTileList.First(Guarded);
			play.Walk(guarded.Pos);
			PlayData.Soul = 1;
			play.Run("key E", "wait 1");
			Assert.Contains("Give it a soul stone", play.Run("show ChoiceList"));
			play.Run("key S", "wait 0.2", "key E", "wait 2");
			Assert.Contains("The monster takes the soul stone", play.Run("show MainText"));
			Assert.Equal(0, PlayData.Soul);
			Assert.False(guarded.TileEventObject.Monster);
			Assert.True(string.IsNullOrEmpty(PlayData.BattleQueue));
			play.Run("key Space", "wait 1", "key E", "wait 1");
			Assert.True(guarded.TileEventObject.BUseless);

			// Its loot taken (the reward window stops Lucy while it is open), the next stage.
			play.Run("key E", "wait 0.5", "call FieldSystem.StageStart", "wait 0.1");
			Until(play, Guarded);
			Ready(play);
			guarded = StageSystem.instance.Map.EventTileList.First(Guarded);
			play.Walk(guarded.Pos);
			play.Run("key E", "wait 2", "key S", "key W", "wait 0.2", "key E", "wait 3");
			Assert.Contains(PlayData.BattleQueue, StageSystem.instance.StageData.EventEnemy.Select(q => q.Key));
			Assert.False(guarded.TileEventObject.Monster);
		}

		// A locked object takes a key before it opens: without one E does nothing; with one the key is used and the
		// lock is gone, and the next E opens it.
		[Fact]
		public void ALockedObjectTakesAKeyThenOpens()
		{
			Play play = Clear();
			Until(play, Locked);
			Ready(play);
			PartyInventory.InvenM.DelItem(GDEItemKeys.Item_Misc_Item_Key, 1);
			MapTile chest = StageSystem.instance.Map.EventTileList.First(Locked);
			play.Walk(chest.Pos);
			play.Run("key E", "wait 1");
			Assert.True(chest.TileEventObject.Lock);
			Assert.DoesNotContain("RewardUI", play.Run("show RewardUI"));

			PartyInventory.InvenM.AddNewItem(GDEItemKeys.Item_Misc_Item_Key);
			play.Run("key E", "wait 1");
			Assert.False(chest.TileEventObject.Lock);
			Assert.False(chest.TileEventObject.BUseless);
			Assert.Equal(0, PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Misc_Item_Key));
			play.Run("key E", "wait 1");
			Assert.True(chest.TileEventObject.BUseless);
			Assert.Contains("RewardUI(Clone)/Align/InventorySlot(Clone)/", play.Run("show RewardUI"));
		}

		// On the portal beside the boss the map (M) offers every revealed event but a battle or the boss;
		// picking an event seen earlier takes the player back to it.
		[Fact]
		public void ThePortalWarpsToARevealedPlace()
		{
			Play play = Clear();
			HexMap map = StageSystem.instance.Map;
			// An event seen from the road beside it (the tile she stands on is lit, but marked seen only from another).
			MapTile seen = Find<TileTypes.Event>();
			Vector2 beside = Enum.GetValues(typeof(Direction)).Cast<Direction>().Select(d => MapTile.Neighbor(seen.Pos, d))
				.First(p => map.MapObject[(int)p.x, (int)p.y].Info.Type is TileTypes.Road || map.MapObject[(int)p.x, (int)p.y].Info.Type is TileTypes.DebugRoad);
			play.Walk(beside);
			MapTile portal = Find<TileTypes.TeleportTile>();
			play.Walk(portal.Pos);
			play.Run("key M", "wait 1");
			Assert.True(FieldSystem.instance.MiniMap.MapMode);
			MiniHex[,] hexes = FieldSystem.instance.MiniMap.MapImages;
			MapTile boss = Find<TileTypes.Boss>();
			Assert.True(hexes[(int)boss.Pos.x, (int)boss.Pos.y].On);
			Assert.False(hexes[(int)boss.Pos.x, (int)boss.Pos.y].TeleportImage.activeSelf);
			MiniHex target = hexes[(int)seen.Pos.x, (int)seen.Pos.y];
			Assert.True(target.TeleportImage.activeSelf);

			int n = UnityEngine.Host.EngineLoop.LiveObjects().Where(o => o.activeInHierarchy && o.name == "MiniHex(Clone)").ToList().IndexOf(target.gameObject);
			// The warp's teleport light logs nothing.
			Assert.DoesNotContain("Exception", play.Run("click MiniHex(Clone)[" + n + "]", "wait 1"));
			Assert.Equal(seen.Pos, StageSystem.instance.PlayerPos);
			Assert.False(FieldSystem.instance.MiniMap.MapMode);
		}

		// Every stage of a run builds its map: each entry of the stage list at its place in the run, then the camps between
		// them. Stage4's fixed map has five large events, each a different object drawn from the stage's large-event pool.
		// No event is left at (0,0), and every event is reachable from the start (the store and hidden wall of later stages
		// included); the generator's maps have a border two tiles deep.
		[Fact]
		public void EveryStageOfARunAndEveryCampBuildsItsMap()
		{
			Play play = Play.Start("Field", debug: true);
			play.Run("wait 1", "call FieldSystem.PartyAdd Lian");
			var stages = new GDEStageListData(GDEItemKeys.StageList_NomalStage).Stages;
			string[] camps = { GDEItemKeys.Stage_Stage_Camp, GDEItemKeys.Stage_Stage2_Camp, GDEItemKeys.Stage_Stage3_Camp, GDEItemKeys.Stage_Stage4_Camp };
			bool store = false;
			for (int i = 0; i < stages.Count + camps.Length; i++)
			{
				string key = i < stages.Count ? stages[i].Key : camps[i - stages.Count];
				if (i < stages.Count)
					PlayData.TSavedata.StageNum = i;
				play.Run("call FieldSystem.StageStart " + key, "wait 0.1");
				HexMap map = StageSystem.instance.Map;
				Assert.Equal(key, map.StageData.Key);
				Assert.NotEmpty(map.EventTileList);
				Assert.All(map.EventTileList.Where(t => t.Info.Type is TileTypes.BlockEvent), t => Assert.NotNull(t.TileEventObject));
				// The generated stages (not the camps nor Stage4's fixed map) are bordered and hold the stage's number of monsters.
				if (i < stages.Count && key != GDEItemKeys.Stage_Stage4)
				{
					for (int x = 0; x < map.Size.x; x++)
					{
						for (int y = 0; y < map.Size.y; y++)
						{
							if (x <= 1 || x >= map.Size.x - 2 || y <= 1 || y >= map.Size.y - 2)
								Assert.IsType<TileTypes.Border>(map.MapObject[x, y].Info.Type);
						}
					}
					Assert.Equal(map.StageData.EnemyNum, map.EventTileList.Count(t => t.Info.Type is TileTypes.Monster));
				}
				foreach (MapTile tile in map.EventTileList)
				{
					Assert.NotEqual(Vector2.zero, tile.Pos);
					if (tile != map.StartTile && !(tile.Info.Type is TileTypes.HiddenWall))
						Assert.True(HexGenerator.Path(map.StartTile.Pos, tile.Pos, map), key + ": " + tile.Info.Type + " at " + tile.Pos);
				}
				store |= map.EventTileList.Any(t => t.Info.Type is TileTypes.Store);
			}
			Assert.True(store);
		}
	}
}
