/*
 * An ItemEvent tile shown with the EVENT sprite; adding it swaps a fresh instance into the cell
 * and lists the cell as an event tile.
 */
using UnityEngine;
namespace TileTypes 
{
    public class Demo_Store : ItemEvent
    {
        public Demo_Store() : base()
        {

            SpriteType = TILESPRITE.EVENT;

          

        }

        public override void Add(ref HexMap Map, Vector2 Pos)
        {
            Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type = new Demo_Store();
            Map.EventTileList.Add(Map.MapObject[(int)Pos.x, (int)Pos.y]);
        }
    }
}
