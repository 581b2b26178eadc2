/*
 * Holds one iso tile's hex-origin position, position and type.
 */
using UnityEngine;

public class TileInfo_Iso
{
    public Vector2 HexOriginPos;
    public Vector2 Pos;
    public TileType_Iso Type;
}
