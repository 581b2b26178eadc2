/*
 * Iso tile that keeps all base flags off, using white as its debug color.
 */
using UnityEngine;
namespace TileTypes_Iso 
{
    public class Road : TileType_Iso
    {
        public Road() : base()
        {
        }

        public override Color DebugColor()
        {
            return Color.white;
        }
    }
}
