/*
 * Iso tile with Wall and FogWall set, using gray as its debug color.
 */
using UnityEngine;
namespace TileTypes_Iso 
{
    public class Block : TileType_Iso
    {
        public Block() : base()
        {
            Wall = true;
            FogWall = true;
        }
        public override Color DebugColor()
        {
            return Color.gray;
        }
    }
}
