/*
 * Builds HexMap tile grids for stages. There are fixed hand-placed layouts for the tutorial, camp,
 * empty and final stages, and a procedural layout for every other stage. GeneratorMap picks a
 * builder by stage key. The procedural branch fills a bordered grid, scatters blocks, places a
 * start tile and then places each event through PathAuto, which chooses a position and carves a
 * route back to the start with Path and PathCreate. LoopCheck and Again are shared between
 * PathAuto and GeneratorMap: when placement attempts run out, an exception is thrown, or an event
 * is left at (0,0), GeneratorMap throws the map away and builds it again.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class HexGenerator : MonoBehaviour
{
    /// <summary>
    /// Counts PathAuto placement attempts since the last successful placement. It is reset at the
    /// start of each GeneratorMap call and after each successful Add in PathAuto, so failures add
    /// up across consecutive PathAuto calls until 4000 is reached.
    /// </summary>
    public int LoopCheck;
    /// <summary>
    /// Set by PathAuto when the attempt limit is hit. GeneratorMap checks it after the procedural
    /// build and regenerates the whole map if it is true.
    /// </summary>
    public bool Again;

    public AStar GenAster = new AStar();
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Builds a fixed 7-by-8 camp map for the given stage key. Rows 0–1 and 6–7 are border and rows
    /// 2–5 start as blocks. Rows 3 and 4 are then turned into road across the full width, and a
    /// DemoEvent_Start is registered at (1,3).
    /// </summary>
    public HexMap Camp(string key)
    {
        HexMap TempMap = new HexMap();
        int SizeX = 7;
        int SizeY = 8;
        TempMap.StageData = new GameDataEditor.GDEStageData(key);
        TempMap.MapObject = new MapTile[SizeX, SizeY];

        // Every tile object exists before the Init pass below runs, so Init receives a fully
        // populated grid through TempMap.
        for(int i = 0; i < SizeX; i++)
        {
            for(int j = 0; j < SizeY; j++)
            {
                TempMap.MapObject[i, j] = new MapTile();
            }
        }

        for(int i =0; i< SizeX; i++)
        {
            for(int j =0; j < SizeY; j++)
            {
                TempMap.MapObject[i, j].Init(new Vector2(i, j),TempMap);

                // Only rows are bordered here, columns are not. With SizeY 8, the test j <= 1 || j
                // >= 6 selects rows 0, 1, 6 and 7.
                if (j <= 1 || j >= SizeY - 2)
                {
                    TempMap.MapObject[i, j].Info.Type = new TileTypes.Border();
                }
                else
                {
                    TempMap.MapObject[i, j].Info.Type = new TileTypes.Block();
                }
            }
        }
        // Here the outer index is the row (y = 3 and 4) and the inner index runs over all 7
        // columns. That is why the array is indexed [j, i], the reverse of the loops above.
        for(int i = 3; i < 5; i++)
        {
            for(int j = 0; j < SizeX; j++)
            {
                TempMap.MapObject[j, i].Info.Type = new TileTypes.Road();
            }
        }

        //Event Type
        AddEventPos(TempMap, new Vector2Int(1, 3), new TileTypes.DemoEvent_Start());

        return TempMap;
    }

    /// <summary>
    /// Builds the fixed 20-by-10 final-stage map: a two-tile border around blocks, then a
    /// hand-placed start, chain events, block event, boss, monster and store. Roads are then carved
    /// so that every pair of registered event tiles is connected.
    /// </summary>
    public HexMap FinalMap()
    {
        TileTypes.Event EventType = new TileTypes.Event();
        TileTypes.Start StartType = new TileTypes.Start();
        TileTypes.Boss Boss_Type = new TileTypes.Boss();
        TileTypes.MiniBoss MiniBoss_Type = new TileTypes.MiniBoss();
        TileTypes.Block Block_Type = new TileTypes.Block();
        TileTypes.BlockEvent Special_Block = new TileTypes.BlockEvent();
        TileTypes.Objective Objective_Type = new TileTypes.Objective();
        TileTypes.Monster Monster_Type = new TileTypes.Monster();
        TileTypes.ItemEvent ItemEvent_Type = new TileTypes.ItemEvent();
        TileTypes.TeleportTile Teleport_Type = new TileTypes.TeleportTile();
        TileTypes.LightTile Light_Type = new TileTypes.LightTile();
        TileTypes.Store Store_Type = new TileTypes.Store();
        TileTypes.HiddenWall HiddenWall_Type = new TileTypes.HiddenWall();

        HexMap TempMap = new HexMap();
        TempMap.StageData = new GameDataEditor.GDEStageData(GameDataEditor.GDEItemKeys.Stage_Stage4);
        int SizeX = (int)20;
        int SizeY = (int)10;
        TempMap.MapObject = new MapTile[SizeX, SizeY];

        for (int i = 0; i < SizeX; i++)
        {
            for (int j = 0; j < SizeY; j++)
            {
                TempMap.MapObject[i, j] = new MapTile();
            }
        }

        for (int i = 0; i < SizeX; i++)
        {
            for (int j = 0; j < SizeY; j++)
            {
                TempMap.MapObject[i, j].Init(new Vector2(i, j), TempMap);

                // The border is two tiles thick on all four sides. With SizeX 20 and SizeY 10,
                // columns 0, 1, 18, 19 and rows 0, 1, 8, 9 are border, leaving a 16-by-6 interior
                // of blocks.
                if (i <= 1 || i >= SizeX - 2 || j <= 1 || j >= SizeY - 2)
                {
                    TempMap.MapObject[i, j].Info.Type = new TileTypes.Border();
                }
                else
                {
                    TempMap.MapObject[i, j].Info.Type = new TileTypes.Block();
                }
            }
        }

        var HoleWay = new List<Vector2Int>();

        TileTypes.ChainEvent ChainEvent_Type = new TileTypes.ChainEvent();

        StartType.Add(ref TempMap, new Vector2Int(3, 4));
        ChainEvent_Type.Add(ref TempMap, new Vector2Int(6, 5));
        ChainEvent_Type.Add(ref TempMap, new Vector2Int(14, 5));
        Special_Block.Add(ref TempMap, new Vector2Int(3, 6));
        Boss_Type.Add(ref TempMap, new Vector2Int(17, 4));
        Monster_Type.Add(ref TempMap, new Vector2Int(10, 4));
        Store_Type.Add(ref TempMap, new Vector2Int(11, 5));
        // Carves a connection between the store at (11,5) and (11,4) before the two extra road
        // tiles are set by hand.
        PathCreate(new Vector2Int(11, 5), new Vector2Int(11, 4), ref TempMap);
        TempMap.MapObject[9, 3].Info.Type = new TileTypes.Road();
        TempMap.MapObject[12, 5].Info.Type = new TileTypes.Road();

        // Each ordered pair of event tiles is visited, so each pair is checked in both directions.
        // PathCreate runs only where the search from EndTile to StartTile fails.
        foreach(var StartTile in TempMap.EventTileList)
        {
            foreach(var EndTile in TempMap.EventTileList)
            {
                if(StartTile != EndTile)
                {
                    if(!Path(EndTile.Pos, StartTile.Pos, TempMap))
                    {
                        PathCreate(EndTile.Pos,StartTile.Pos, ref TempMap);
                    }
                }
            }
        }

        return TempMap;
    }

    /// <summary>
    /// Builds the fixed 28-by-24 tutorial map. It uses the same border-and-block fill as FinalMap,
    /// then applies a hard-coded list of road cells. Finally it registers a start, two scripted
    /// monster fights, two reward events and a boss through AddEventPos.
    /// </summary>
    public HexMap TutorialMap()
    {
        HexMap TempMap = new HexMap();
        TempMap.StageData = new GameDataEditor.GDEStageData(GameDataEditor.GDEItemKeys.Stage_StageDemo_Tutorial);
        int SizeX = 28;
        int SizeY = 24;
        TempMap.MapObject = new MapTile[SizeX, SizeY];

        for (int i = 0; i < SizeX; i++)
        {
            for (int j = 0; j < SizeY; j++)
            {
                TempMap.MapObject[i, j] = new MapTile();
            }
        }

        for (int i = 0; i < SizeX; i++)
        {
            for (int j = 0; j < SizeY; j++)
            {
                TempMap.MapObject[i, j].Init(new Vector2(i, j), TempMap);

                if (i <= 1 || i >= SizeX - 2 || j <= 1 || j >= SizeY - 2)
                {
                    TempMap.MapObject[i, j].Info.Type = new TileTypes.Border();
                }
                else
                {
                    TempMap.MapObject[i, j].Info.Type = new TileTypes.Block();
                }
            }
        }

        // Entries are (x, y) indices into MapObject. All of them fall inside the interior (x 2–25,
        // y 2–21), so none overwrites the two-tile border.
        var Vec_List = new List<Vector2Int>()
        {
            new Vector2Int(24, 18),
            new Vector2Int(23, 18),
            new Vector2Int(22, 18),
            new Vector2Int(21, 18),
            new Vector2Int(20, 18),
            new Vector2Int(19, 18),
            new Vector2Int(18, 18),
            new Vector2Int(17, 18),
            new Vector2Int(16, 18),
            new Vector2Int(15, 18),
            new Vector2Int(14, 18),

            new Vector2Int(24, 17),
            new Vector2Int(23, 17),
            new Vector2Int(22, 17),
            new Vector2Int(21, 17),
            new Vector2Int(20, 17),
            new Vector2Int(19, 17),
            new Vector2Int(18, 17),
            new Vector2Int(17, 17),
            new Vector2Int(16, 17),
            new Vector2Int(15, 17),
            new Vector2Int(14, 17),

            new Vector2Int(24, 14),
            new Vector2Int(24, 13),
            new Vector2Int(24, 11),
            new Vector2Int(24, 10),
            new Vector2Int(23, 13),
            new Vector2Int(23, 12),
            new Vector2Int(23, 11),
            new Vector2Int(22, 14),
            new Vector2Int(22, 12),
            new Vector2Int(21, 11),
            new Vector2Int(20, 11),

            new Vector2Int(19, 10),
            new Vector2Int(18, 10),
            new Vector2Int(17, 10),

            new Vector2Int(16, 7),
            new Vector2Int(15, 11),
            new Vector2Int(14, 13),
            new Vector2Int(14, 12),
            new Vector2Int(14, 11),
            new Vector2Int(14, 7),

            new Vector2Int(13, 7),
            new Vector2Int(13, 11),
            new Vector2Int(13, 10),
            new Vector2Int(13, 6),

            new Vector2Int(12, 11),
            new Vector2Int(12, 8),
            new Vector2Int(12, 6),
            new Vector2Int(11, 10),
            new Vector2Int(11, 7),
            new Vector2Int(11, 5),
            new Vector2Int(10, 10),
            new Vector2Int(10, 8),
            new Vector2Int(10, 5),
            new Vector2Int(9, 9),
            new Vector2Int(9, 8),
            new Vector2Int(9, 5),
            new Vector2Int(9, 4),
            new Vector2Int(8, 10),
            new Vector2Int(8, 9),
            new Vector2Int(8, 8),
            new Vector2Int(8, 6),
            new Vector2Int(8, 5),
            new Vector2Int(8, 4),
            new Vector2Int(7, 5),
            new Vector2Int(7, 4),
            new Vector2Int(6, 5),
            new Vector2Int(4, 3),
            new Vector2Int(3, 2)
        };
        
        foreach (var Vec in Vec_List)
        {
            TempMap.MapObject[Vec.x, Vec.y].Info.Type = new TileTypes.Road();
        }

        TempMap.MapObject[22, 13].Info.Type = new TileTypes.Road();

        //Event Type
        AddEventPos(TempMap, new Vector2Int(15, 18), new TileTypes.DemoEvent_Start());

        TileTypes.Monster Tutorial_Monster1 = new TileTypes.Monster();
        // The enemy queue is set before AddEventPos, because AddEventPos stores this same instance
        // as the tile's type.
        Tutorial_Monster1.Queue = new GameDataEditor.GDEEnemyQueueData(GameDataEditor.GDEItemKeys.EnemyQueue_TutorialEnemy1);
        AddEventPos(TempMap, new Vector2Int(16, 11), Tutorial_Monster1);

        TileTypes.Event Tutorial_Boss_Event = new TileTypes.Event();
        // The field object and the reward are attached to the event instance before it is
        // registered at (16,8).
        Tutorial_Boss_Event.EventObject = new GameDataEditor.GDEFieldObjectData(GameDataEditor.GDEItemKeys.FieldObject_O_S_F_Jar);
        Tutorial_Boss_Event.PlusReward.Add(ItemBase.GetItem(GameDataEditor.GDEItemKeys.Item_Misc_TimeMoney, 5));
        AddEventPos(TempMap, new Vector2Int(16, 8), Tutorial_Boss_Event);

        TileTypes.Monster Tutorial_Monster3 = new TileTypes.Monster();
        Tutorial_Monster3.Queue = new GameDataEditor.GDEEnemyQueueData(GameDataEditor.GDEItemKeys.EnemyQueue_TutorialEnemy3);
        AddEventPos(TempMap, new Vector2Int(15, 7), Tutorial_Monster3);

        TileTypes.Event Tutorial_Enemy2_Event = new TileTypes.Event();
        Tutorial_Enemy2_Event.EventObject = new GameDataEditor.GDEFieldObjectData(GameDataEditor.GDEItemKeys.FieldObject_O_S_F_Wagon);
        Tutorial_Enemy2_Event.PlusReward.Add(ItemBase.GetItem(GameDataEditor.GDEItemKeys.Item_Consume_Bread, 2));
        AddEventPos(TempMap, new Vector2Int(14, 14), Tutorial_Enemy2_Event);

        // Road cells set outside Vec_List, like (22,13) above, are applied after the list loop and
        // before the boss is placed.
        TempMap.MapObject[18, 11].Info.Type = new TileTypes.Road();

        //Boss Pos
        AddEventPos(TempMap, new Vector2Int(8, 5), new TileTypes.Boss());

        return TempMap;
    }

    /// <summary>
    /// Overwrites the tile's type with the given instance and appends the tile to EventTileList. It
    /// does not check bounds, duplicates or the tile's previous type, so calling it twice for one
    /// position lists that tile twice.
    /// </summary>
    public void AddEventPos(HexMap map, Vector2Int pos, TileType type)
    {
        map.MapObject[pos.x, pos.y].Info.Type = type;
        map.EventTileList.Add(map.MapObject[pos.x, pos.y]);
    }
    /// <summary>
    /// Builds a 6-by-8 map in which every tile, including the outer ring, is road. The only event
    /// is a DemoEvent_Start at (1,3), and no border tiles are placed.
    /// </summary>
    public HexMap NullMap(string key)
    {
        HexMap TempMap = new HexMap();
        int SizeX = 6;
        int SizeY = 8;
        TempMap.StageData = new GameDataEditor.GDEStageData(key);
        TempMap.MapObject = new MapTile[SizeX, SizeY];

        for (int i = 0; i < SizeX; i++)
        {
            for (int j = 0; j < SizeY; j++)
            {
                TempMap.MapObject[i, j] = new MapTile();
                TempMap.MapObject[i, j].Init(new Vector2(i, j), TempMap);
                TempMap.MapObject[i, j].Info.Type = new TileTypes.Road();
            }
        }

        //Event Type
        AddEventPos(TempMap,new Vector2Int(1, 3), new TileTypes.DemoEvent_Start());

        return TempMap;
    }
    /// <summary>
    /// Returns the map for a stage. Fixed builders handle the tutorial, the three camp keys, the
    /// fourth-stage camp and the fourth stage; any other key gets a procedural map built from
    /// StageData's size, block ratio and event counts. Any exception, an event at (0,0), or Again
    /// being set makes it call itself recursively and start over, with no limit on retries.
    /// </summary>
    public HexMap GeneratorMap(GameDataEditor.GDEStageData StageData)
    {
        // Reset before every attempt, including recursive retries, so a failed attempt does not
        // pass its counter or flag on to the next one.
        LoopCheck = 0;
        Again = false;

        if(StageData.Key == GameDataEditor.GDEItemKeys.Stage_StageDemo_Tutorial)
        {
            return TutorialMap();
        }
        else if(StageData.Key == GameDataEditor.GDEItemKeys.Stage_Stage_Camp || StageData.Key == GameDataEditor.GDEItemKeys.Stage_Stage2_Camp || StageData.Key == GameDataEditor.GDEItemKeys.Stage_Stage3_Camp)
        {
            return Camp(StageData.Key);
        }
        else if (StageData.Key == GameDataEditor.GDEItemKeys.Stage_Stage4_Camp)
        {
            return NullMap(StageData.Key);
        }
        else if(StageData.Key == GameDataEditor.GDEItemKeys.Stage_Stage4)
        {
            return FinalMap();
        }
        
        HexMap TempMap = new HexMap();
        TempMap.StageData = StageData;
        int SizeX = (int)StageData.MapSize.x;
        // One extra row is added to MapSize.y. For example, MapSize (12, 8) gives a 12-by-9 grid.
        int SizeY = (int)StageData.MapSize.y+1;
        float BlockPer = StageData.BlockPer;

        //Event Type
        TileTypes.Event EventType = new TileTypes.Event();
        TileTypes.Start StartType = new TileTypes.Start();
        TileTypes.Boss Boss_Type = new TileTypes.Boss();
        TileTypes.MiniBoss MiniBoss_Type = new TileTypes.MiniBoss();
        TileTypes.Block Block_Type = new TileTypes.Block();
        TileTypes.BlockEvent Special_Block = new TileTypes.BlockEvent();
        TileTypes.Objective Objective_Type = new TileTypes.Objective();
        TileTypes.Monster Monster_Type = new TileTypes.Monster();
        TileTypes.ItemEvent ItemEvent_Type = new TileTypes.ItemEvent();
        TileTypes.TeleportTile Teleport_Type = new TileTypes.TeleportTile();
        TileTypes.LightTile Light_Type = new TileTypes.LightTile();
        TileTypes.Store Store_Type = new TileTypes.Store();
        TileTypes.HiddenWall HiddenWall_Type = new TileTypes.HiddenWall();
        

        TempMap.MapObject = new MapTile[SizeX, SizeY];
        try
        {
            for (int i = 0; i < SizeX; i++)
            {
                for (int j = 0; j < SizeY; j++)
                {
                    TempMap.MapObject[i, j] = new MapTile();
                }
            }

            for (int i = 0; i < SizeX; i++)
            {
                for (int j = 0; j < SizeY; j++)
                {
                    TempMap.MapObject[i, j].Init(new Vector2(i, j), TempMap);

                    // The bottom border is three rows thick (j <= 2) while the other sides are
                    // two. For a 12-by-9 grid, columns 0, 1, 10, 11 and rows 0, 1, 2, 7, 8 are
                    // border, leaving 8-by-4 interior road tiles.
                    if (i <= 1 || i >= SizeX - 2 || j <= 2 || j >= SizeY - 2)
                    {
                        TempMap.MapObject[i, j].Info.Type = new TileTypes.Border();
                    }
                    else
                    {
                        TempMap.MapObject[i, j].Info.Type = new TileTypes.Road();
                    }
                }
            }

            //Block 생성
            for (int i = (int)(SizeX * SizeY * BlockPer); i > 0; i--)
            {
                // The number of Block placements is the whole grid area times BlockPer, truncated,
                // with border tiles counted in the area. For example, 12 × 9 × 0.2 = 21.6 gives 21
                // calls.
                Block_Type.Add(ref TempMap, Block_Type.PosSet(TempMap));
            }

            //Z Path Start
            Vector2 StartVector = StartType.PosSet(TempMap);
            // The start is placed before any PathAuto call, because PathAuto and the connection
            // passes below read TempMap.StartTile.
            StartType.Add(ref TempMap, StartVector);

            //Boss or Stage4 Object
            if (TempMap.StageData.Camp)
            {
                // Camp stages get a MiniBoss where other stages get a Boss.
                PathAuto(MiniBoss_Type, ref TempMap);
            }
            else
            {
                PathAuto(Boss_Type, ref TempMap);
            }
            
            // The first stage (StageNum 0) gets one item event and later stages get two. The store
            // and the hidden wall are likewise added only when StageNum is not 0.
            int ItemEvent_I = 1;
            if (PlayData.TSavedata.StageNum != 0)
                ItemEvent_I = 2;

            for (int i = 0; i < ItemEvent_I; i++)
            {
                PathAuto(ItemEvent_Type, ref TempMap);
            }

            if (PlayData.TSavedata.StageNum != 0)
            {
                PathAuto(Store_Type, ref TempMap);
            }

            //Event Path
            int SmallEventNum = StageData.Event_S;
            int BigEventNum = StageData.Event_L;

            for (int i = 0; i < SmallEventNum; i++)
            {
                PathAuto(EventType, ref TempMap);
            }

            for (int i = 0; i < BigEventNum; i++)
            {
                PathAuto(Special_Block, ref TempMap);
            }
            
            //해당 경로에서 막힌 길 체크 및 잘못 만들어진 길 체크
            AStar aStar = new AStar();
            // Searches from the start toward Vector2.zero, a border corner. When the search ends
            // with NowNode null, the code treats its CloseList as the set of tiles reachable from
            // the start.
            aStar.Start(TempMap.StartTile.Pos, Vector2.zero, TempMap.MapObject);
            while (!aStar.Finded)
            {
                aStar.Update(TempMap.MapObject);
            }

            if(aStar.NowNode == null)
            {
                // Every Road tile missing from that reachable set becomes a Block, which removes
                // road pockets cut off from the start. Only the Road type is tested; DebugRoad and
                // event tiles are left as they are.
                for(int x = 0; x < TempMap.Size.x; x++)
                {
                    for(int y = 0; y < TempMap.Size.y; y++)
                    {
                        if(TempMap.MapObject[x,y].Info.Type as TileTypes.Road != null)
                        {
                            bool CutWall = true;
                            foreach (var Node in aStar.CloseList)
                            {
                                if(Node.Pos == new Vector2(x,y))
                                {
                                    CutWall = false;
                                    break;
                                }
                            }
                            if (CutWall)
                            {
                                TempMap.MapObject[x, y].Info.Type = new TileTypes.Block();
                            }
                        }
                        //길인데 이어지지 않은 놈들
                    }
                }
            }
            //Path Start
            foreach (var tiles in TempMap.EventTileList)
            {
                // Monster tiles are skipped. Every other event tile that has no path from the
                // start gets a route carved to it.
                if (!(tiles.Info.Type as TileTypes.Monster != null) && !Path(TempMap.StartTile.Pos, tiles.Pos, TempMap))
                {
                    PathCreate(TempMap.StartTile.Pos, tiles.Pos, ref TempMap);
                }
            }

            //Monster Generate
            for (int i = 0; i < StageData.EnemyNum; i++)
            {
                // Monsters are placed after the start-connection pass, so they are not routed from
                // the start there. They do take part in the pairwise pass below.
                Monster_Type.Add(ref TempMap, Monster_Type.PosSet(TempMap));
            }

            //Event 위치 생성 오류 체크 만약 생선된 맵에 어떠한 Event위치가 (0,0)이라면 해당 맵 파기 및 재생성
            foreach(var EventTile in TempMap.EventTileList)
            {
                // An event at (0,0) is taken as a failed placement, and the whole map is
                // regenerated.
                if(EventTile.Pos == Vector2.zero)
                {
                    return GeneratorMap(StageData);
                }
            }

            //다른 Event와 이동 가능한 오브젝트 설치 확인
            foreach (var StartTile in TempMap.EventTileList)
            {
                // Each ordered pair of distinct event tiles, monsters included, gets a carved
                // route wherever the search from EndTile to StartTile fails.
                foreach (var EndTile in TempMap.EventTileList)
                {
                    if (StartTile != EndTile)
                    {
                        if (!Path(EndTile.Pos, StartTile.Pos, TempMap))
                        {
                            PathCreate(EndTile.Pos, StartTile.Pos, ref TempMap);
                        }
                    }
                }
            }

            if (PlayData.TSavedata.StageNum != 0)
            {
                // The hidden wall is added after all connection passes, so no route is carved to
                // it here.
                HiddenWall_Type.Add(ref TempMap, HiddenWall_Type.PosSet(TempMap));
            }

            if (Again)
            {
                return GeneratorMap(StageData);
            }
        }
        catch
        {
            // Any exception during procedural generation, such as an index outside the grid,
            // discards the map and retries recursively.
            return GeneratorMap(StageData);
        }
        
        return TempMap;
    }

    /// <summary>
    /// Places one tile of the given type. It asks Type.PosSet for candidates until one lands on a
    /// deletable Block, Road or DebugRoad tile whose NeedSpace range overlaps no placed event's
    /// range. It then calls EventWall, carves a route from the start and adds the tile. It returns
    /// without placing anything when PosSet yields (-1,-1), or after 4000 failed attempts, in which
    /// case it sets Again.
    /// </summary>
    public void PathAuto(TileType Type,ref HexMap TempMap)
    {
        Vector2 Pos;
        while (true)
        {
            if(LoopCheck >= 4000)
            {
                Again = true;
                return;
            }
            LoopCheck++;

            Pos = Type.PosSet(TempMap);

            //생성할 수 있는 Pos가 없다면.
            if (Pos == new Vector2(-1, -1)) return;

            if (Type as TileTypes.ItemEvent != null || Type as TileTypes.BlockEvent != null || Type as TileTypes.Store != null)
            {
                //3,4같은 경우
                //2,3으로 하는 방법.
                //Pos 전체 안건드리고 NeedSpace 관계 없이 y값만 내린다.
                Pos.y -= 1;
            }

            if (TempMap.MapObject[(int)Pos.x, (int)Pos.y].Info.Type as TileTypes.Block != null
                || TempMap.MapObject[(int)Pos.x, (int)Pos.y].Info.Type as TileTypes.Road != null
                || TempMap.MapObject[(int)Pos.x, (int)Pos.y].Info.Type as TileTypes.DebugRoad != null)
            {
                if (TempMap.MapObject[(int)Pos.x, (int)Pos.y].Info.Type.DontDelete == false)
                {
                    //Event와 가까운 곳이 OverNear.
                    bool OverNear = false;

                    // The overlap test applies only when both the new type and the existing event
                    // have NeedSpace of at least 1. MapRange lists the tiles around each centre,
                    // and any tile shared by the two lists rejects the candidate.
                    if (Type.NeedSpace >= 1)
                    {
                        foreach (var Event_Tile in TempMap.EventTileList)
                        {
                            if (Event_Tile.Info.Type.NeedSpace >= 1)
                            {
                                List<Vector2> List_A = MapTile.MapRange(Event_Tile.Pos, Event_Tile.Info.Type.NeedSpace, TempMap.Size);
                                List<Vector2> List_B = MapTile.MapRange(Pos, Type.NeedSpace, TempMap.Size);

                                foreach(var Near in List_A)
                                {
                                    if (List_B.Contains(Near))
                                    {
                                        OverNear = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (OverNear == false)
                    {
                        break;
                    }
                }
            }
        }

        if (Type as TileTypes.ItemEvent != null || Type as TileTypes.BlockEvent != null || Type as TileTypes.Store != null)
        {
            Type.EventWall(ref TempMap, Pos + new Vector2(0, 1));
        }
        else
        {
            Type.EventWall(ref TempMap, Pos);
        }


        // Exceptions from connecting or adding are swallowed. The tile may then not be added, and
        // LoopCheck is not reset.
        try
        {
            // The route is carved to the shifted position, one row below for the three offset
            // types, before Pos is moved back up.
            if (!Path(TempMap.StartTile.Pos, Pos, TempMap))
            {
                PathCreate(TempMap.StartTile.Pos, Pos, ref TempMap);
            }

            if (Type as TileTypes.ItemEvent != null || Type as TileTypes.BlockEvent != null || Type as TileTypes.Store != null)
            {
                Pos.y += 1;
            }

            Type.Add(ref TempMap, Pos);

            // Reaching this line means Add completed, so the consecutive-failure count starts
            // over.
            LoopCheck = 0;
        }
        catch
        {
        }
    }

    //두개의 타일이 이어져있는 마가
    public static bool Path(Vector2 Start, Vector2 End, HexMap TempMap)
    {
        // Runs one AStar search from Start to End until it reports finished. A null NowNode
        // afterward is returned as "not connected".
        AStar aStar = new AStar();

        aStar.Start(Start, End, TempMap.MapObject);

        while (!aStar.Finded)
        {
            aStar.Update(TempMap.MapObject);
        }

        if (aStar.NowNode == null)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Makes End reachable from Start by breaking walls one at a time. While the Start-to-End
    /// search fails, it searches in both directions, picks the closest pair of deletable tiles
    /// across the two CloseLists, searches between them, and turns the first qualifying Wall tile
    /// on that route into a DebugRoad before retrying. It stops when the search succeeds, when the
    /// closest pair is one tile, or on an exception.
    /// </summary>
    public static void PathCreate(Vector2 Start,Vector2 End, ref HexMap TempMap)
    {
        AStar aStar = new AStar();
        while (true)
        {
            aStar.Start(Start, End, TempMap.MapObject);

            while (!aStar.Finded)
            {
                aStar.Update(TempMap.MapObject);
            }


            //Start End 길막아져있으면 Cut Road
            if (aStar.NowNode == null)
            {
                //Start->End A* 경로 체크
                aStar.Start(Start, End, TempMap.MapObject);
                while (!aStar.Finded)
                {
                    aStar.Update(TempMap.MapObject);
                }

                //Start->End의 A*경로
                List<Node> StartPath = GameDataEditor.ListExtensions.DeepCopy(aStar.CloseList);

                //End->Start A* 경로 체크
                aStar.Start(End, Start, TempMap.MapObject);
                while (!aStar.Finded)
                {
                    aStar.Update(TempMap.MapObject);
                }

                //End->Start의 A*경로
                List<Node> EndPath = GameDataEditor.ListExtensions.DeepCopy(aStar.CloseList);


                // The threshold starts at 100, so only pairs at distance 100 or less can be
                // chosen. Because the test is >=, a later pair at equal distance replaces an
                // earlier one; for example, distances 5, 3, 3 in that order pick the second 3.
                int distanceCheck = 100;

                Vector2 ShotPosStart = Start;
                Vector2 ShotPosEnd = End;

                for (int i = 0; i < EndPath.Count; i++)
                {
                    if (!TempMap.MapObject[(int)EndPath[i].Pos.x, (int)EndPath[i].Pos.y].Info.Type.DontDelete)
                    {
                        for (int j = 0; j < StartPath.Count; j++)
                        {
                            if (!TempMap.MapObject[(int)StartPath[j].Pos.x, (int)StartPath[j].Pos.y].Info.Type.DontDelete)
                            {
                                int distance = MapTile.Distance(EndPath[i].Pos, StartPath[j].Pos);

                                if (distanceCheck >= distance)
                                {
                                    distanceCheck = distance;
                                    ShotPosStart = StartPath[j].Pos;
                                    ShotPosEnd = EndPath[i].Pos;
                                }
                            }
                        }
                    }
                }

                // When the closest pair is a single tile, there is no gap to cut, and the loop
                // ends without changing the map.
                if (ShotPosStart == ShotPosEnd)
                {
                    break;
                }

                // HoleCrush is false only for the search between the chosen pair, and is set back
                // to true before the next round.
                aStar.HoleCrush = false;
                aStar.Start(ShotPosStart, ShotPosEnd, TempMap.MapObject);
                while (!aStar.Finded)
                {
                    aStar.Update(TempMap.MapObject);
                }

                try
                {
                    // Walks the found route by index with FindAt and converts only the first Wall
                    // tile that is not a block event, item event or store. Each round therefore
                    // opens at most one tile.
                    for (int i = 0; i < aStar.NowNode.Count(); i++)
                    {
                        Vector2 TargetEnd = aStar.NowNode.FindAt(i).Pos;

                        if (TempMap.MapObject[(int)TargetEnd.x, (int)TargetEnd.y].Info.Type as TileTypes.BlockEvent == null
                            && TempMap.MapObject[(int)TargetEnd.x, (int)TargetEnd.y].Info.Type as TileTypes.ItemEvent == null
                            && TempMap.MapObject[(int)TargetEnd.x, (int)TargetEnd.y].Info.Type as TileTypes.Store == null
                            && TempMap.MapObject[(int)TargetEnd.x, (int)TargetEnd.y].Info.Type.Wall == true)

                        {
                            //Wall = bool 변수 Wall인 것들 Cut
                            TempMap.MapObject[(int)TargetEnd.x, (int)TargetEnd.y].Info.Type = new TileTypes.DebugRoad();

                            break;
                        }
                    }

                    aStar.HoleCrush = true;

                    // Returns to the top of the loop to rerun the Start-to-End search on the
                    // updated map.
                    continue;


                }
                catch
                {
                    // Any exception while cutting is logged with the two chosen positions, and
                    // carving stops.
                    Debug.Log("벽뚫기 오류" + ShotPosStart.ToString() + "~" + ShotPosEnd.ToString());
                    break;
                }

            }
            else
            {
                break;
            }
        }
    }
}
