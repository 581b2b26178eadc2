/*
 * Represents one cell of an IsoMap: its grid position and type, its GameObject and the hex it came
 * from. Init gives the cell a Road type, and Create attaches the GameObject and links its IsoTile
 * back. SpriteSet then chooses a sprite, picking wall sprites from a bitmask of neighbouring
 * walls. Neighbor maps a position and direction to an adjacent position, where diagonal steps
 * depend on column parity.
 */
using System;
using System.Runtime.CompilerServices;
using GameDataEditor;
using UnityEngine;

public class MapTile_Iso
{
	public void Init(Vector2 Pos, IsoMap Map)
	{
		Info = new TileInfo_Iso();
		Info.Pos = Pos;
		Info.Type = new TileTypes_Iso.Road();
		MyMap = Map;
	}

	public void Create(GameObject Ob)
	{
		TileObject = Ob;
		// Ob must carry an IsoTile; otherwise GetComponent returns null and the next line throws.
		Ob.transform.SetParent(StageSystem.instance.StageMapObject.transform);
		TileComponent = Ob.GetComponent<IsoTile>();
		TileComponent.Tile = this;
	}

	public void SpriteSet(StageIsoTile Tiles)
	{
		// The Wall flag is copied even for edge cells that return early and keep their current
		// sprite.
		TileComponent.Wall = Info.Type.Wall;
		// Skips the first two and last two columns, the first row and the last row. For every
		// remaining cell, x ± 2 and y ± 1 stay inside the grid, so each NeighborTile call below
		// finds a real cell.
		if (this.Pos.x >= this.MyMap.Size.x - 2f || this.Pos.x <= 1f || this.Pos.y >= this.MyMap.Size.y - 1f || this.Pos.y <= 0f)
		{
			return;
		}
		if (this.Info.Type.Wall)
		{
			// Diagonal walls add NorthWest 2, NorthEast 16, SouthEast 64 and SouthWest 8. Only
			// when all four are walls (90) are the straight neighbours added: West 1, North 4,
			// East 128, South 32. A cell walled on all eight sides yields 255.
			int num = 0;
			bool flag = NeighborTile(Direction.NorthWest).Info.Type.Wall;
			if (flag)
			{
				num += 2;
			}
			flag = NeighborTile(Direction.NorthEast).Info.Type.Wall;
			if (flag)
			{
				num += 16;
			}
			flag = NeighborTile(Direction.SouthEast).Info.Type.Wall;
			if (flag)
			{
				num += 64;
			}
			flag = NeighborTile(Direction.SouthWest).Info.Type.Wall;
			if (flag)
			{
				num += 8;
			}
			if (num == 90)
			{
				flag = NeighborTile(Direction.West).Info.Type.Wall;
				if (flag)
				{
					num++;
				}
				flag = NeighborTile(Direction.North).Info.Type.Wall;
				if (flag)
				{
					num += 4;
				}
				flag = NeighborTile(Direction.East).Info.Type.Wall;
				if (flag)
				{
					num += 128;
				}
				flag = NeighborTile(Direction.South).Info.Type.Wall;
				if (flag)
				{
					num += 32;
				}
			}
			TileObject.GetComponent<SpriteRenderer>().sprite = Tiles.ReturnSprite(num, this);
		}
		else
		{
			// Non-wall cells ignore their neighbours and take a sprite from Tiles.Base.
			TileObject.GetComponent<SpriteRenderer>().sprite = Tiles.Base.Random<Sprite>();
		}
	}

	/// <summary>
	/// An out-of-range or null position yields a new blank tile instead of null; its Info is unset
	/// and its Pos reads (0,0).
	/// </summary>
	public MapTile_Iso NeighborTile(Direction direction)
	{
		Vector2 a = MapTile_Iso.Neighbor(Pos, direction);
		MapTile_Iso result;
		if (a.x >= MyMap.Size.x || a.x < 0f || a.y >= MyMap.Size.y || a.y < 0f)
		{
			result = new MapTile_Iso();
		}
		else
		{
			bool flag = MyMap.MapObject[(int)a.x, (int)a.y] != null;
			if (flag)
			{
				result = MyMap.MapObject[(int)a.x, (int)a.y];
			}
			else
			{
				result = new MapTile_Iso();
			}
		}
		return result;
	}

	/// <summary>
	/// East and West step two columns, while North and South step one row. Diagonals step one
	/// column. In odd columns the north diagonals go up a row and the south ones keep the row; in
	/// even columns the north ones keep the row and the south ones go down. So (3,4) NorthEast is
	/// (4,5), and (4,4) NorthEast is (5,4).
	/// </summary>
	public static Vector2 Neighbor(Vector2 Tile, Direction direction)
	{
		bool flag = Tile.x % 2f == 1f;
		if (flag)
		{
			switch (direction)
			{
			case Direction.North:
				Tile.y++;
				break;
			case Direction.East:
				Tile.x += 2f;
				break;
			case Direction.South:
				Tile.y--;
				break;
			case Direction.West:
				Tile.x -= 2f;
				break;
			case Direction.NorthEast:
				Tile.x++;
				Tile.y++;
				break;
			case Direction.SouthEast:
				Tile.x++;
				break;
			case Direction.SouthWest:
				Tile.x--;
				break;
			case Direction.NorthWest:
				Tile.x--;
				Tile.y++;
				break;
			}
		}
		else
		{
			switch (direction)
			{
			case Direction.North:
				Tile.y++;
				break;
			case Direction.East:
				Tile.x += 2f;
				break;
			case Direction.South:
				Tile.y--;
				break;
			case Direction.West:
				Tile.x -= 2f;
				break;
			case Direction.NorthEast:
				Tile.x++;
				break;
			case Direction.SouthEast:
				Tile.x++;
				Tile.y--;
				break;
			case Direction.SouthWest:
				Tile.x--;
				Tile.y--;
				break;
			case Direction.NorthWest:
				Tile.x--;
				break;
			}
		}
		return Tile;
	}
    public IsoMap MyMap;
    public GameObject TileObject;

    public TileInfo_Iso Info;

    public IsoTile TileComponent;

    public MapTile MainHexTile;

    public GameObject DecoObject;

    public bool Edge;

    public bool SuperBlock;

    public Direction BlockDirection = Direction.East;

    public bool BlockOptionflag;

    public bool flipflag;

    public bool NoDeco;

    /// <summary>
    /// Falls back to (0,0) when Info is unset, as on the blank tiles from NeighborTile.
    /// </summary>
    public Vector2 Pos
	{
		get
		{
			bool flag = Info == null;
			Vector2 result;
			if (flag)
			{
				result = Vector2.zero;
			}
			else
			{
				result = Info.Pos;
			}
			return result;
		}
	}
}
