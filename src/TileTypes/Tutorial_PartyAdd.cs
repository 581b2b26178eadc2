/*
 * A TileType that sets its sprite type to NULL on construction.
 */
using UnityEngine;
namespace TileTypes 
{
    public class Tutorial_PartyAdd : TileType
    {
        public Tutorial_PartyAdd()
        {
            SpriteType = TILESPRITE.NULL;
        }
    }
}
