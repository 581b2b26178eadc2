/*
 * Component on a cell's GameObject; MapTile_Iso.Create sets Tile and SpriteSet sets Wall.
 */
using UnityEngine;

public class IsoTile : MonoBehaviour
{
    public MapTile_Iso Tile;

    public GameObject DebugNum;

    public bool Wall;
}
