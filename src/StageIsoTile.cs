/*
 * Holds the sprite sets for an isometric stage and picks a tile's sprite from a precomputed Bit
 * value. ReturnSprite writes its decision onto the MapTile_Iso it receives. Each of the twelve
 * listed values marks the tile as an edge, sets its BlockDirection and returns a fixed BaseToBlock
 * entry. Any other value marks the tile as a SuperBlock and returns a sprite from Block.Random().
 */
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;

public class StageIsoTile : MonoBehaviour
{
    public Sprite Flower;
    public GameObject GhostParticle;
    public GameObject BossParticle;
    public Sprite ScrollFront;
    public List<Sprite> Base = new List<Sprite>();
    public List<Sprite> BaseToBlock = new List<Sprite>();
    public List<Sprite> Block = new List<Sprite>();
    public List<Sprite> TileDeco = new List<Sprite>();
    public List<Sprite> BlockObject = new List<Sprite>();
    public List<Sprite> BlockObject_Low = new List<Sprite>();
    public List<Sprite> PassObject = new List<Sprite>();
    public List<Sprite> TopBlock = new List<Sprite>();
    public List<Sprite> TileOption = new List<Sprite>();
    public List<Sprite> BlockOption = new List<Sprite>();
    public List<Sprite> BlockNonRand = new List<Sprite>();

    public List<Sprite> WeekSkew = new List<Sprite>();
    public List<Sprite> StrongSkew = new List<Sprite>();

    public List<Sprite> GhostDeco = new List<Sprite>();

    /// <summary>
    /// Tile is changed before the sprite is returned. BaseToBlock needs at least twelve entries in
    /// the order indexed below. Some directions map to two different sprites, such as South for 223
    /// at index 4 and for 18 at index 9. This method only ever sets Edge and SuperBlock to true, so
    /// a tile passed through it more than once can end up with both set.
    /// </summary>
    public Sprite ReturnSprite(int Bit, MapTile_Iso Tile)
    {
        switch (Bit)
        {
            case 26:
                Tile.Edge = true;
                Tile.BlockDirection = Direction.SouthEast;
                return BaseToBlock[0];
            case 88:
                Tile.Edge = true;
                Tile.BlockDirection = Direction.NorthWest;
                return BaseToBlock[1];
            case 74:
                Tile.Edge = true;
                Tile.BlockDirection = Direction.NorthEast;
                return BaseToBlock[2];
            case 82:
                Tile.Edge = true;
                Tile.BlockDirection = Direction.SouthWest;
                return BaseToBlock[3];
            case 223: //south
                Tile.Edge = true;
                Tile.BlockDirection = Direction.South;
                return BaseToBlock[4];
            case 251: //north
                Tile.Edge = true;
                Tile.BlockDirection = Direction.North;
                return BaseToBlock[5];
            case 254: //west
                Tile.Edge = true;
                Tile.BlockDirection = Direction.West;
                return BaseToBlock[6];
            case 127: //east
                Tile.Edge = true;
                Tile.BlockDirection = Direction.East;
                return BaseToBlock[7];
            case 72: //north
                Tile.Edge = true;
                Tile.BlockDirection = Direction.North;
                return BaseToBlock[8];
            case 18:
                Tile.Edge = true;
                Tile.BlockDirection = Direction.South;
                return BaseToBlock[9];
            case 10:
                Tile.Edge = true;
                Tile.BlockDirection = Direction.East;
                return BaseToBlock[10];
            case 80:
                Tile.Edge = true;
                Tile.BlockDirection = Direction.West;
                return BaseToBlock[11];
            // Every unlisted value, including 0, lands here.
            default:
                Tile.SuperBlock = true;
                return Block.Random();
        }
    }
}
