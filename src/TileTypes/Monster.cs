/*
 * Picks a spawn cell for a battle tile by random retries. A candidate must be a road cell whose
 * blocking cuts some path between two event tiles that are neither monsters nor teleporters. It
 * must also be reached from those tiles by a path that shares no cell with the first one, and it
 * must keep a type-dependent distance from existing event tiles. The distance rule relaxes as
 * rejections pile up; after 400 blocking tests that found no cut, or 90 distance rejections,
 * PosSet gives up and returns (0,0). Add then installs a new Monster at the chosen cell and
 * registers it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

namespace TileTypes 
{
    public class Monster : TileType
    {
        public GDEEnemyQueueData Queue = null;

        /// <summary>
        /// Paths from each key tile to the last candidate that passed the separate-route test; it
        /// is set before the distance check, so it can differ from the returned cell.
        /// </summary>
        public List<List<Vector2>> PosLIstPass;

        public bool Cursed = false;
        public Monster() : base()
        {
            SpriteType = TILESPRITE.BATTLE;
            NeedSpace = 1;
        }



        public override Color DebugColor()
        {
            return Color.green;
        }

        public override Vector2 PosSet(HexMap Map)
        {
            // Counts candidates rejected by the distance check; it drives the relaxation and the
            // 90-try cap.
            int Count = 0;
            // Counts blocking tests in which the pair stayed connected, across the whole call;
            // reaching 400 ends the search.
            int St_Count = 0;



            while (true)
            {
                AStar Temp_Astar = new AStar();


                // Integer Random.Range excludes the max, so the outer BorderSize rows and columns
                // on every side are never picked.
                int X = Random.Range(BorderSize, Map.MapObject.GetLength(0) - BorderSize);
                int Y = Random.Range(BorderSize, Map.MapObject.GetLength(1) - BorderSize);

                // Only road cells are candidates; other cells retry without counting toward any
                // limit.
                if (! (Map.MapObject[X, Y].Info.Type is Road || Map.MapObject[X, Y].Info.Type is DebugRoad))
                {
                    continue;
                }


                bool itsOk = false;


                foreach (var item in Map.EventTileList)
                {

                    if (!(item.Info.Type is Monster || item.Info.Type is TeleportTile))
                    {
                        foreach (var item2 in Map.EventTileList)
                        {
                            if (!(item2.Info.Type is Monster || item2.Info.Type is TeleportTile))
                            {
                                Temp_Astar.SimpleStart(item.Pos, item2.Pos, Map.MapObject);

                                // Only pairs that are already connected can show that the
                                // candidate is a cut point.
                                if (Temp_Astar.NowNode != null)
                                {
                                    if (St_Count >= 400)
                                    {
                                        // The temporary wall is cleared before giving up, so the
                                        // candidate is not left blocked.
                                        Map.MapObject[(int)X, (int)Y].Info.Type.Wall = false;
                                        return new Vector2(0, 0); ;

                                    }

                                    // The candidate is marked as a wall and the pair is retried:
                                    // if the path disappears, every route between the two tiles
                                    // goes through this cell.
                                    Map.MapObject[(int)X, (int)Y].Info.Type.Wall = true;

                                    Temp_Astar.SimpleStart(item.Pos, item2.Pos, Map.MapObject);

                                    
                                    if (Temp_Astar.NowNode == null)
                                    {
                                        itsOk = true;
                                        break;
                                    }
                                    else
                                    {
                                        St_Count++;
                                    }
                                }
                            }

                        }
                    }

                    // The temporary wall is cleared before the next tile or before exiting, so the
                    // map is left as it was.
                    Map.MapObject[(int)X, (int)Y].Info.Type.Wall = false;
                    if (itsOk)
                    {
                        break;
                    }
                }

                if (itsOk)
                {



                    List<List<Vector2>> TempPoslist = new List<List<Vector2>>();

                    for (int i = 0; i < Map.EventTileList.Count; i++)
                    {

                        if (!(Map.EventTileList[i].Info.Type is Monster || Map.EventTileList[i].Info.Type is TeleportTile))
                        {
                            // Path from each key tile to the candidate, recorded node by node by
                            // walking Parent links from NowNode.
                            Temp_Astar.SimpleStart(Map.EventTileList[i].Pos, new Vector2(X,Y), Map.MapObject);

                            if (Temp_Astar.NowNode != null)
                            {
                                TempPoslist.Add(new List<Vector2>());

                                Node Temp_Node = Temp_Astar.NowNode;

                                while (true)
                                {
                                    TempPoslist[TempPoslist.Count - 1].Add(Temp_Node.Pos);

                                    if (Temp_Node.Parent == null)
                                    {
                                        break;
                                    }

                                    Temp_Node = Temp_Node.Parent;

                                }
                            }
                        }
                    }


                    // Accepts when some later path shares no position with the first one, ignoring
                    // index 0 of each list, which is the node taken from NowNode; two paths that
                    // meet only there count as separate.
                    bool Hv = false;

                    for (int i = 1; i < TempPoslist.Count; i++)
                    {
                        bool TryNext = false;

                        for (int j = 1; j < TempPoslist[0].Count; j++)
                        {
                            for (int k = 1; k < TempPoslist[i].Count; k++)
                            {
                                if (TempPoslist[0][j] == TempPoslist[i][k])
                                {
                                    TryNext = true;                                    
                                }
                            }
                        }

                        if (!TryNext)
                        {
                            Hv = true;
                            PosLIstPass = TempPoslist;
                            break;

                        }



                    }

                    // Fewer than two paths, or no separate one, rejects the cell without raising
                    // Count.
                    if (!Hv)
                    {
                        continue;
                    }
                    

                    int St = 0;

                    // Every 6 distance rejections lower the generic gap by one: Count 0-5 gives St
                    // 0 and Count 6-11 gives St 1.
                    if (Count >= 6)
                    {
                        St = Count / 6;
                    }

                    bool TooCLose = false;
                     
                    for (int i = 0; i < Map.EventTileList.Count; i++)
                    {
                        // Later matches override earlier ones: generic, store, item and block
                        // tiles need 1 - St, floored at 0, while monsters need 1, bosses 2 and the
                        // start 3. For example, at Count 7 St is 1, so a store rejects only the
                        // cell it sits on.
                        int NeedDis = 1 - St;


                        if (Map.EventTileList[i].Info.Type is Monster)
                        {
                            NeedDis = 1;
                        }

                        if (Map.EventTileList[i].Info.Type is Store || Map.EventTileList[i].Info.Type is ItemEvent || Map.EventTileList[i].Info.Type is BlockEvent)
                        {
                            NeedDis = 1 - St;
                        }

                        if (Map.EventTileList[i].Info.Type is Boss)
                        {
                            NeedDis = 2;
                        }


                        if (Map.EventTileList[i].Info.Type is Start)
                        {
                            NeedDis = 3;


                        }


                        if (NeedDis <= 0)
                        {
                            NeedDis = 0;
                        }



                        // A distance at or under NeedDis rejects the cell, so NeedDis 0 still
                        // forbids the same cell.
                        if (MapTile.Distance(new Vector2(X, Y), Map.EventTileList[i].Info.Pos) <= NeedDis)
                        {
                            TooCLose = true;
                        }
                    }







                    if (!TooCLose)
                    {
                        return new Vector2(X, Y);
                    }

                    Count++;

                    // Count grows only here, so 90 candidates must pass the path tests and then
                    // fail on distance before the search gives up.
                    if (Count >= 90)
                    {
                        return new Vector2(0, 0);
                    }
                }
            }
              



        }


        public override void Add(ref HexMap Map, Vector2 Pos)
        {
            Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type = new Monster();
            Map.EventTileList.Add(Map.MapObject[(int)Pos.x, (int)Pos.y]);
        }


    }
}
