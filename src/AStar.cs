/*
 * Finds a path on a grid with A*, where each Node holds its G/H/F scores and a Parent link back
 * toward the start. The caller first calls Start, which resets the search and seeds the open list,
 * and then calls Update with the same MapTile grid. SimpleStart does both steps in one call.
 * Update repeatedly moves the lowest-F node from OpenList to CloseList and feeds its six neighbour
 * tiles to OpenListAdd. HoleChack decides which of those tiles are blocked. The search ends with
 * NowNode either on the end position or null when no path exists, and the path is read by walking
 * Parent links with Count and FindAt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Node
{
    public Node Parent;
    public int F;
    public int G;
    public int H;
    public int MyCost;
    public Vector2 Pos;
    /// <summary>
    /// H is 10 times the Manhattan distance: for Pos (2,3) and Target (5,1) it is 10*(3+2)=50. A
    /// node with a parent sets its step cost to 10 and adds the parent's G to it. A root keeps
    /// MyCost, which is 0 unless set elsewhere, so the start node has G=0.
    /// </summary>
    public void GHF(Vector2 Target)
    {
        H = (int)(10 * (System.Math.Abs(this.Pos.x - Target.x) + System.Math.Abs(this.Pos.y - Target.y)));
        if (Parent != null)
        {
            MyCost = 10;
            this.G = this.MyCost + this.Parent.G;
        }
        else
        {
            this.G = this.MyCost;
        }
        
        F = G + H;
    }
    /// <summary>
    /// Counts the nodes from this one back to the root, this node included, so a start node alone
    /// returns 1.
    /// </summary>
    public int Count()
    {
        Node LoopNode = this;
        int Cnt = 0;
        while (LoopNode != null)
        {
            LoopNode = LoopNode.Parent;
            Cnt++;
        }
        return Cnt;
    }
    /// <summary>
    /// Walks Num parents up the chain: FindAt(0) returns this node and FindAt(2) returns its
    /// grandparent. It returns null when the chain is shorter than Num.
    /// </summary>
    public Node FindAt(int Num)
    {
        Node LoopNode = this;
        while (LoopNode != null)
        {
            Num--;
            if (Num < 0)
            {
                break;
            }
            LoopNode = LoopNode.Parent;
        }
        return LoopNode;
    }
}
public class AStar
{
    public Node NowNode;
    public bool HoleCrush = true;
    public Vector2 StartPos;
    public Vector2 EndPos;
    /// <summary>
    /// Grid width and height, copied from the tile array's dimensions in Start and SimpleStart and
    /// used as the exclusive bounds in OpenListAdd.
    /// </summary>
    public Vector2 Max;
    public List<Node> OpenList = new List<Node>();
    public List<Node> CloseList = new List<Node>();
    public bool Finded;
    /// <summary>
    /// Linear search by exact position. When nothing matches it returns the NodeFindReturn as
    /// constructed; NUM is the list index of the match.
    /// </summary>
    public NodeFindReturn NodeFind(List<Node> Nodes, Vector2 Pos)
    {
        NodeFindReturn boo;
        boo = new NodeFindReturn();
        for (int i = 0; i < Nodes.Count; i++)
        {
            if(Nodes[i].Pos.x == Pos.x && Nodes[i].Pos.y == Pos.y)
            {
                boo.BOOL = true;
                boo.NODE = Nodes[i];
                boo.NUM = i;
                return boo;
            }
        }
        return boo;
    }
    /// <summary>
    /// Step limit: when non-zero, a new node with G above Range*10 (that is, more than Range steps
    /// from the start) is never opened. Start resets it to 0, so it must be set after Start.
    /// </summary>
    public int Range = 0;
    public bool HiddenWall, InGameSight;
    /// <summary>
    /// Returns true when the tile blocks movement. With HoleCrush on, walls block, and monster
    /// tiles or hidden walls also block when InGameSight or HiddenWall is set. With HoleCrush off,
    /// only tiles that are both DontDelete and Wall block.
    /// </summary>
    public bool HoleChack(TileInfo Tile)
    {
        if (HoleCrush)
        {
            if (Tile.Type.Wall)
            {
                return true;
            }
            if(InGameSight && Tile.Type is TileTypes.Monster) { 
                return true;
            }
            if (HiddenWall && Tile.Type is TileTypes.HiddenWall)
            {
                return true;
            }
        }
        else
        {
            if (Tile.Type.DontDelete && Tile.Type.Wall)
            {
                return true;
            }
        }
        
        return false;
    }
    public void OpenListAdd(TileInfo Tile, Vector2 Target)
    {
        if (Tile == null)
        {
            return;
        }
        if (Tile.Pos.x < 0 || Tile.Pos.y < 0 || Tile.Pos.x >= Max.x || Tile.Pos.y >= Max.y)
        {
            return;
        }
        // The target tile is accepted even when HoleChack would block it, so a path can end on an
        // occupied or wall tile.
        if (Tile.Pos == Target || !HoleChack(Tile))
        {
            if (!NodeFind(CloseList, Tile.Pos).BOOL)
            {
                NodeFindReturn NF = NodeFind(OpenList, Tile.Pos);
                if (NF.BOOL)
                {
                    // Refreshes the open node's G from its current parent before comparing, so the
                    // comparison uses up-to-date costs.
                    NF.NODE.GHF(Target);
                    int Cost = 10;
                    // Reparents the node to NowNode only when reaching it through NowNode is
                    // strictly cheaper; each step costs 10.
                    if (NowNode.G + Cost < NF.NODE.G)
                    {
                        NF.NODE.Parent = NowNode;
                        NF.NODE.GHF(Target);
                        NowNode.GHF(Target);
                    }
                }
                else
                {
                    Node MyNode = new Node();
                    MyNode.Pos = Tile.Pos;
                    MyNode.Parent = NowNode;
                    MyNode.GHF(Target);
                    if(Range != 0 && MyNode.G > Range * 10)
                    {
                        return;
                    }
                    OpenList.Add(MyNode);
                }
            }
        }
    }
    /// <summary>
    /// Resets all search state, including Range and HiddenWall, and seeds OpenList with the start
    /// node. It does not search; Update must follow. When start equals end, the search is already
    /// finished and NowNode is the start node.
    /// </summary>
    public void Start(Vector2 Start, Vector2 End, MapTile[,] Tile)
    {
        Finded = false;
        StartPos = Start;
        EndPos = End;
        Range = 0;
        HiddenWall = false;
        Max.x = Tile.GetLength(0);
        Max.y = Tile.GetLength(1);
        OpenList.Clear();
        CloseList.Clear();
        Node StartNode = new Node();
        StartNode.Pos = Start;
        StartNode.GHF(End);
        OpenList.Add(StartNode);
        if (Start.x == End.x && Start.y == End.y)
        {
            Finded = true;
            NowNode = StartNode;
        }
    }
    /// <summary>
    /// Resets and searches at once, but keeps Range and HiddenWall as they were. When start equals
    /// end it changes nothing, so NowNode and Finded still hold the previous search's result.
    /// </summary>
    public void SimpleStart(Vector2 Start, Vector2 End, MapTile[,] Tile)
    {
        if (Start.x != End.x || Start.y != End.y)
        {
            Finded = false;
            StartPos = Start;
            EndPos = End;
            Max.x = Tile.GetLength(0);
            Max.y = Tile.GetLength(1);
            OpenList.Clear();
            CloseList.Clear();
            Node StartNode = new Node();
            StartNode.Pos = Start;
            StartNode.GHF(End);
            OpenList.Add(StartNode);

            Update(Tile);
        }
    }
    public void Update(MapTile[,] Tile)
    {
        // Runs the whole search in one call; returns only after a path is found or the open list
        // empties.
        while (!Finded)
        {
            if(OpenList.Count != 0)
            {
                // Sentinel for the minimum scan. Because the test is <=, ties go to the node
                // latest in the list.
                int LowF = 10000000;
                int num = 0;
                for (int i = 0; i < OpenList.Count; i++)
                {
                    if (OpenList[i].F <= LowF)
                    {
                        LowF = OpenList[i].F;
                        num = i;
                    }
                }

                NowNode = OpenList[num];
                CloseList.Add(OpenList[num]);
                OpenList.RemoveAt(num);
                NowNode.GHF(EndPos);
            }
            // NowNode is still null here only if nothing has ever been popped, for example when
            // the open list started empty.
            if(NowNode == null)
            {
                return;
            }
            // Only these six directions are expanded; East and West are not. The tile array is
            // indexed by NowNode's x and y, and OpenListAdd ignores neighbours whose Info is null.
            OpenListAdd(Tile[(int)NowNode.Pos.x,(int)NowNode.Pos.y].NeighborTile(Direction.North).Info, EndPos);
            OpenListAdd(Tile[(int)NowNode.Pos.x,(int)NowNode.Pos.y].NeighborTile(Direction.NorthEast).Info, EndPos);
            OpenListAdd(Tile[(int)NowNode.Pos.x,(int)NowNode.Pos.y].NeighborTile(Direction.NorthWest).Info, EndPos);
            OpenListAdd(Tile[(int)NowNode.Pos.x,(int)NowNode.Pos.y].NeighborTile(Direction.South).Info, EndPos);
            OpenListAdd(Tile[(int)NowNode.Pos.x,(int)NowNode.Pos.y].NeighborTile(Direction.SouthEast).Info, EndPos);
            OpenListAdd(Tile[(int)NowNode.Pos.x,(int)NowNode.Pos.y].NeighborTile(Direction.SouthWest).Info, EndPos);
            // The goal counts as reached as soon as it enters the open list, not when it is
            // popped. NowNode then points at the end node, whose Parent chain leads back to the
            // start.
            NodeFindReturn Last = NodeFind(OpenList, EndPos);
            if (Last.BOOL)
            {
                Finded = true;
                NowNode = Last.NODE;
            }
            // An empty open list ends the search with NowNode null, meaning no path.
            if(OpenList.Count == 0)
            {
                Finded = true;
                NowNode = null;
            }


        }
    }


}
