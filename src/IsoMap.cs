/*
 * Builds and holds a square-cell map derived from a hex map, scaling each hex column to five cells
 * and each hex row to three. HexToIso creates every cell, lets each hex register its cells through
 * SetIsoTile, stamps Block types over wall hexes and over the gaps between vertically stacked
 * walls, and then links the cells back to their hex. Set and rect read the cells' GameObjects, so
 * they work only once those TileObjects exist.
 */
using System;
using GameDataEditor;
using UnityEngine;

public class IsoMap
{
	/// <summary>
	/// Grid dimensions in cells, with x taken from the first array dimension and y from the second.
	/// </summary>
	public Vector2 Size
	{
		get
		{
			return new Vector2((float)this.MapObject.GetLength(0), (float)this.MapObject.GetLength(1));
		}
	}

	/// <summary>
	/// Spans from the origin to the world x of the last cell in row 0 and the world y of the last
	/// cell in column 0, so those two corner cells must already have TileObjects.
	/// </summary>
	public Rect rect
	{
		get
		{
			return new Rect(
                0f, 
                0f, 
                this.MapObject[this.MapObject.GetLength(0) - 1, 0].TileObject.transform.position.x, 
                this.MapObject[0, this.MapObject.GetLength(1) - 1].TileObject.transform.position.y);
		}
	}

	/// <summary>
	/// Clears isTrigger on the colliders of wall cells so that they block. Other cells' colliders
	/// are left as they are. Every cell needs a TileObject with a Collider2D.
	/// </summary>
	public void Set()
	{
		for (int i = 0; i < this.MapObject.GetLength(0); i++)
		{
			for (int j = 0; j < this.MapObject.GetLength(1); j++)
			{
				bool wall = this.MapObject[i, j].Info.Type.Wall;
				if (wall)
				{
					this.MapObject[i, j].TileObject.GetComponent<Collider2D>().isTrigger = false;
				}
			}
		}
	}

	public static IsoMap HexToIso(HexMap HexMapData)
	{
		IsoMap isoMap = new IsoMap();
		// A 4 by 3 hex map becomes 20 by 9 cells.
		int num = (int)(HexMapData.Size.x * 5f);
		int num2 = (int)HexMapData.Size.y * 3;
        isoMap.MapObject = new MapTile_Iso[num, num2];
		for (int i = 0; i < num; i++)
		{
			for (int j = 0; j < num2; j++)
			{
				isoMap.MapObject[i, j] = new MapTile_Iso();
				isoMap.MapObject[i, j].Init(new Vector2((float)i, (float)j), isoMap);
			}
		}
		for (int k = 0; k < HexMapData.Size.x; k++)
		{
			for (int l = 0; l < HexMapData.Size.y; l++)
			{
				HexMapData.MapObject[k, l].SetIsoTile(isoMap);
				Vector2 vector = IsoMap.HexToIsoPos(new Vector2((float)k, (float)l));
				bool wall = HexMapData.MapObject[k, l].Info.Type.Wall;
				if (wall)
				{
					for (int m = 0; m < HexMapData.MapObject[k, l].MyTiles.Count; m++)
					{
						IsoMap.InputType(ref isoMap, (int)HexMapData.MapObject[k, l].MyTiles[m].Pos.x, (int)HexMapData.MapObject[k, l].MyTiles[m].Pos.y, new TileTypes_Iso.Block());
					}
					// A wall whose upper neighbour (l + 1) is also a wall gets two extra Block
					// cells between them. Odd columns are already shifted up one row by
					// HexToIsoPos. Example: hex (0,0) sits at (0,0) and bridges at (1,1) and
					// (5,1); hex (1,0) sits at (5,1) and bridges at (6,3) and (10,3).
					bool flag = k % 2 == 0;
					if (flag)
					{
						bool flag2 = l + 1 < HexMapData.Size.y && HexMapData.MapObject[k, l + 1].Info.Type.Wall;
						if (flag2)
						{
							IsoMap.InputType(ref isoMap, (int)vector.x + 1, (int)vector.y + 1, new TileTypes_Iso.Block());
							IsoMap.InputType(ref isoMap, (int)vector.x + 5, (int)vector.y + 1, new TileTypes_Iso.Block());
						}
					}
					else
					{
						bool flag2 = l + 1 < HexMapData.Size.y && HexMapData.MapObject[k, l + 1].Info.Type.Wall;
						if (flag2)
						{
							IsoMap.InputType(ref isoMap, (int)vector.x + 1, (int)vector.y + 2, new TileTypes_Iso.Block());
							IsoMap.InputType(ref isoMap, (int)vector.x + 5, (int)vector.y + 2, new TileTypes_Iso.Block());
						}
					}
				}
				// Back-links every cell in MyTiles to its hex, for wall and non-wall hexes alike.
				for (int m = 0; m < HexMapData.MapObject[k, l].MyTiles.Count; m++)
				{
					HexMapData.MapObject[k, l].MyTiles[m].MainHexTile = HexMapData.MapObject[k, l];
				}
			}
		}
		return isoMap;
	}

	/// <summary>
	/// Gives a hex's origin cell: x times 5 and y times 3, plus one row for odd columns, so (3,2)
	/// gives (15,7). A negative odd x leaves a remainder of -1 and gets no shift.
	/// </summary>
	public static Vector2 HexToIsoPos(Vector2 Pos)
	{
		Vector2 result = new Vector2(Pos.x * 5f, Pos.y * 3f);
		bool flag = Pos.x % 2f == 1f;
		if (flag)
		{
			result.y += 1f;
		}
		return result;
	}

	/// <summary>
	/// There is no bounds check here, so a hex outside the grid throws IndexOutOfRangeException.
	/// </summary>
	public MapTile_Iso HexPosToIso(Vector2 Pos)
	{
		Vector2 vector = IsoMap.HexToIsoPos(Pos);
		return this.MapObject[(int)vector.x, (int)vector.y];
	}

	/// <summary>
	/// Coordinates outside the grid and null cells are ignored, so callers can stamp cells near the
	/// border without checking first.
	/// </summary>
	public static void InputType(ref IsoMap Map, int x, int y, TileType_Iso Type)
	{
		bool flag = x < 0 || x >= Map.Size.x || y < 0 || y >= Map.Size.y;
		if (!flag)
		{
			bool flag2 = Map.MapObject[x, y] != null;
			if (flag2)
			{
				Map.MapObject[x, y].Info.Type = Type;
			}
		}
	}

	/// <summary>
	/// The casts truncate toward zero, so (-0.5, 2.7) becomes (0, 2) and lands inside the grid.
	/// </summary>
	public static void InputType(ref IsoMap Map, Vector2 vector, TileType_Iso Type)
	{
		IsoMap.InputType(ref Map, (int)vector.x, (int)vector.y, Type);
	}
    public MapTile_Iso[,] MapObject;
}
