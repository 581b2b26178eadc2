/*
 * A TileType placed beside the start tile; Add swaps a new instance into that cell and lists it as
 * an event tile.
 */
using UnityEngine;
namespace TileTypes 
{
    public class FirstChest : TileType
    {
        public FirstChest() : base()
        {


        }

        /// <summary>
        /// One column right of the start on the same row; for example, start (5,7) gives (6,7).
        /// </summary>
        public override Vector2 PosSet(HexMap Map)
        {
            return new Vector2(Map.StartTile.Pos.x + 1, Map.StartTile.Pos.y);
        }

        public override void Add(ref HexMap Map, Vector2 Pos)
        {
            Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type = new FirstChest();
            Map.EventTileList.Add(Map.MapObject[(int)Pos.x, (int)Pos.y]);
        }
    }
}
