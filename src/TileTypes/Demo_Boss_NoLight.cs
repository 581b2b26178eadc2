/*
 * A TileType whose only change is setting FogWall on construction.
 */
using UnityEngine;
namespace TileTypes 
{
    public class Demo_Boss_NoLight : TileType
    {
        public Demo_Boss_NoLight()
        {
            FogWall = true;
        }
    }
}
