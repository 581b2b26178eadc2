/*
 * A TileType that, on Add, puts a new instance into the cell at Pos, with coordinates truncated to
 * int, and appends that cell to EventTileList.
 */
using UnityEngine;
namespace TileTypes 
{
    public class Demo_TutorialEnd : TileType
    {

        public Demo_TutorialEnd()
        {

        }

        public override void Add(ref HexMap Map, Vector2 Pos)
        {
            Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type = new Demo_TutorialEnd();
            Map.EventTileList.Add(Map.MapObject[(int)Pos.x, (int)Pos.y]);
        }
    }
}
