/*
 * Iso tile with Wall, FogWall and DontDelete set, using black as its debug color.
 */
using UnityEngine;
namespace TileTypes_Iso 
{
    public class Border : TileType_Iso
    {
        public Border() : base()
        {
            DontDelete = true;
            Wall = true;
            FogWall = true;
        }
        public override Color DebugColor()
        {
            return Color.black;
        }
    }
}
