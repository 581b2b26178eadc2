/*
 * A TileType subclass that adds no fields or behavior of its own.
 */
using UnityEngine;
namespace TileTypes 
{
    public class Demo_BossPath : TileType
    {
        public Demo_BossPath()
        {

        }


     
    }
}
