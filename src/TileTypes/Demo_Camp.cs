/*
 * A BlockEvent tile that, when added, replaces the map cell's type with a new instance and lists
 * that cell as an event tile.
 */
using UnityEngine;
namespace TileTypes 
{
    public class Demo_Camp : BlockEvent
    {
        public Demo_Camp()
        {

        }

        public override void Add(ref HexMap Map, Vector2 Pos)
        {
            Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type = new Demo_Camp();
            Map.EventTileList.Add(Map.MapObject[(int)Pos.x, (int)Pos.y]);
        }

    }
}
