/*
 * Base iso tile type: three flags off by default and a black debug color.
 */
using UnityEngine;

public class TileType_Iso
{
    public TileType_Iso()
    {
    }

    public bool Wall = false;
    public bool DontDelete = false;
    public bool FogWall = false;


    public virtual Color DebugColor()
    {
        return Color.black;
    }

}
