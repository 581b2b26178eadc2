/*
 * Tile kinds for a randomly generated hex map, each setting a few flags and overriding up to three
 * hooks that all act on a shared HexMap. PosSet picks a random candidate cell, mostly by rejection
 * sampling against the positions already in Map.EventTileList. Add writes a fresh instance into
 * Map.MapObject and, for event-like kinds, appends that tile to EventTileList, so events added
 * earlier push later picks away. EventWall reshapes the ring around a placed tile into Block walls
 * and DebugRoad openings, marking cells DontDelete so later steps leave them alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameDataEditor;
using UnityEngine;

/// <summary>
/// Base tile kind; its PosSet returns Vector2.zero and its Add and EventWall do nothing, so a
/// subclass needs overrides for any of these it relies on.
/// </summary>
public class TileType
{
	public enum TILESPRITE
	{
		NULL,
		BATTLE,
		BOSS,
		START,
		EVENT,
		GHOST,
		TELEPORT,
		LIGHT,
		STORE,
		TREASURE,
		HIDDENWALL
	}

	public bool Wall;

	/// <summary>
	/// Checked by PosFinder, every EventWall and HiddenWall.PosSet before a tile is picked or
	/// overwritten, so setting it shields the cell from later placement.
	/// </summary>
	public bool DontDelete;

	public bool FogWall;

	public TILESPRITE SpriteType;

	public bool Eventend = false;

	/// <summary>
	/// Margin kept from the map edge by most PosSet ranges; UnityEngine.Random.Range with ints
	/// excludes its upper bound.
	/// </summary>
	public int BorderSize = 3;

	public int NeedSpace = 0;

	public virtual Color DebugColor()
	{
		return Color.black;
	}

	public virtual Vector2 PosSet(HexMap Map)
	{
		return Vector2.zero;
	}

	public virtual void Add(ref HexMap Map, Vector2 Pos)
	{
	}

	public virtual void EventWall(ref HexMap Map, Vector2 Pos)
	{
	}

	/// <summary>
	/// Searches the cells within Range of MyPos and returns the one whose WallFinder score,
	/// measured from the MyPos tile, is highest, skipping DontDelete cells; returns MyPos unchanged
	/// only when no candidate passes the check.
	/// </summary>
	public static Vector2 PosFinder(HexMap Map, Vector2 MyPos, int Range)
	{
		List<Vector2> list = MapTile.MapRange(MyPos, Range, Map.Size);
		int num = 0;
		Vector2 zero = MyPos;
		for (int i = 0; i < list.Count; i++)
		{
			int num2 = Map.MapObject[(int)MyPos.x, (int)MyPos.y].WallFinder(list[i]);
			// The `<=` comparison means a later candidate with an equal score replaces an earlier
			// one.
			if (!Map.MapObject[(int)(int)list[i].x, (int)(int)list[i].y].Info.Type.DontDelete && num <= num2)
			{
				num = num2;
				zero = list[i];
			}
		}
		return zero;
	}
}
namespace TileTypes
{
	/// <summary>
	/// Treasure tile: a wall that cannot be deleted, with a block to its north and three road cells
	/// opening to the south.
	/// </summary>
	public class ItemEvent : TileType
	{
		public GDEFieldObjectData FieldData;

		public bool ForceEnemy = false;

		public bool ForceLock = false;

		public GDEEnemyQueueData Queue = null;

		public ItemBase EquipReward;

		public ItemEvent()
		{
			Wall = true;
			DontDelete = true;
			NeedSpace = 1;
			SpriteType = TILESPRITE.TREASURE;
		}

		public override Color DebugColor()
		{
			return Color.yellow;
		}

		/// <summary>
		/// Rejection sampling: each failed try increments num, and from 50 tries onward every
		/// further 50 tries shrinks the spacing radius by one, so the search keeps loosening until
		/// a candidate clears every event.
		/// </summary>
		public override Vector2 PosSet(HexMap Map)
		{
			int num = 0;
			while (true)
			{
				int num2 = 0;
				if (num >= 50)
				{
					num2 = num / 50;
				}
				// x stays one cell further in than BorderSize; y lies in [7, height - 5).
				int num3 = UnityEngine.Random.Range(BorderSize + 1, Map.MapObject.GetLength(0) - (BorderSize + 1));
				int num4 = UnityEngine.Random.Range(7, Map.MapObject.GetLength(1) - 5);
				bool flag = false;
				int num5 = 5;
				num5 -= num2;
				for (int i = 0; i < Map.EventTileList.Count; i++)
				{
					// Near a Start the radius becomes (width + height) / 5, e.g. 10 on a 30x20
					// grid or 8 after 100 tries, and this larger value stays in effect for every
					// later entry in the list.
					if (Map.EventTileList[i].Info.Type is Start)
					{
						num5 = (Map.MapObject.GetLength(0) + Map.MapObject.GetLength(1)) / 5;
						num5 -= num2;
					}
					if (MapTile.Distance(new Vector2(num3, num4), Map.EventTileList[i].Info.Pos) <= num5)
					{
						flag = true;
					}
				}
				num5 -= num2;
				if (!flag)
				{
					return new Vector2(num3, num4);
				}
				num++;
			}
		}

		public override void Add(ref HexMap Map, Vector2 Pos)
		{
			// Stores a new ItemEvent with default fields, not this instance, so FieldData, Queue
			// and EquipReward start empty on the map tile.
			Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type = new ItemEvent();
			Map.EventTileList.Add(Map.MapObject[(int)Pos.x, (int)Pos.y]);
		}

		public override void EventWall(ref HexMap Map, Vector2 Pos)
		{
			List<Vector2> list = MapTile.MapRange(Pos, 1, Map.Size);
			for (int i = 0; i < list.Count; i++)
			{
				// Only the north neighbour can get past this filter, and only when it is neither
				// Border nor DontDelete.
				if (Map.MapObject[(int)(int)list[i].x, (int)(int)list[i].y].Info.Type is Border || !(list[i] == MapTile.Neighbor(Pos, Direction.North)) || Map.MapObject[(int)(int)list[i].x, (int)(int)list[i].y].Info.Type.DontDelete)
				{
					continue;
				}
				Map.MapObject[(int)(int)list[i].x, (int)(int)list[i].y].Info.Type = new Block();
				if (list[i] == MapTile.Neighbor(Pos, Direction.North))
				{
					Map.MapObject[(int)(int)list[i].x, (int)(int)list[i].y].Info.Type.DontDelete = true;
				}
			}
			// The south-east, south and south-west neighbours are forced to protected road,
			// overwriting whatever was there, even DontDelete cells.
			Vector2 vector = MapTile.Neighbor(Pos, Direction.SouthEast);
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type = new DebugRoad();
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type.DontDelete = true;
			vector = MapTile.Neighbor(Pos, Direction.South);
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type = new DebugRoad();
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type.DontDelete = true;
			vector = MapTile.Neighbor(Pos, Direction.SouthWest);
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type = new DebugRoad();
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type.DontDelete = true;
		}
	}
	/// <summary>
	/// Undeletable event wall walled off on its three northern sides and opened to the south by
	/// road.
	/// </summary>
	public class BlockEvent : TileType
	{
		
		public BlockEvent()
		{
			this.Wall = true;
			this.DontDelete = true;
			this.NeedSpace = 1;
			this.SpriteType = TILESPRITE.EVENT;
		}

		public override Color DebugColor()
		{
			return Color.black;
		}

		public override Vector2 PosSet(HexMap Map)
		{
			int num = 0;
			while (true)
			{
				int num2 = 0;
				if (num >= 50)
				{
					num2 = num / 50;
				}
				int num3 = UnityEngine.Random.Range(BorderSize, Map.MapObject.GetLength(0) - BorderSize);
				int num4 = UnityEngine.Random.Range(BorderSize, Map.MapObject.GetLength(1) - BorderSize);
				bool flag = false;
				// Base radius is width × height / 200 of Map.Size, floored with a minimum of 3; a
				// 30x20 map gives 3, while a 60x50 map gives 15.
				int num5 = (int)(Map.Size.x * Map.Size.y / 200f);
				if (num5 <= 2)
				{
					num5 = 3;
				}
				num5 -= num2;
				for (int i = 0; i < Map.EventTileList.Count; i++)
				{
					// Near another BlockEvent or a Start the radius becomes (width + height) / 9
					// minus the relaxation, e.g. 5 on a 30x20 grid, and it persists for the
					// remaining entries.
					if (Map.EventTileList[i].Info.Type is BlockEvent || Map.EventTileList[i].Info.Type is Start)
					{
						num5 = (Map.MapObject.GetLength(0) + Map.MapObject.GetLength(1)) / 9;
						num5 -= num2;
					}
					if (MapTile.Distance(new Vector2(num3, num4), Map.EventTileList[i].Info.Pos) <= num5)
					{
						flag = true;
					}
				}
				if (!flag)
				{
					int num6 = (int)((float)num5 * 0.55f);
					if (num6 >= 4)
					{
						num6 = 4;
					}
					return new Vector2(num3, num4);
				}
				num++;
			}
		}

		public override void Add(ref HexMap Map, Vector2 Pos)
		{
			Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type = new BlockEvent();
			Map.EventTileList.Add(Map.MapObject[(int)Pos.x, (int)Pos.y]);
		}

		public override void EventWall(ref HexMap Map, Vector2 Pos)
		{
			List<Vector2> list = MapTile.MapRange(Pos, 1, Map.Size);
			foreach (Vector2 item in list)
			{
				if (Map.MapObject[(int)item.x, (int)item.y].Info.Type is Border)
				{
					continue;
				}
				// The north, north-east and north-west neighbours become Block unless they are
				// protected, and only the north one is itself made DontDelete.
				if (item == MapTile.Neighbor(Pos, Direction.North) || item == MapTile.Neighbor(Pos, Direction.NorthEast) || item == MapTile.Neighbor(Pos, Direction.NorthWest))
				{
					if (Map.MapObject[(int)item.x, (int)item.y].Info.Type.DontDelete)
					{
						continue;
					}
					Map.MapObject[(int)item.x, (int)item.y].Info.Type = new Block();
					if (item == MapTile.Neighbor(Pos, Direction.North))
					{
						Map.MapObject[(int)item.x, (int)item.y].Info.Type.DontDelete = true;
					}
				}
			}
			Vector2 vector = MapTile.Neighbor(Pos, Direction.SouthEast);
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type = new DebugRoad();
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type.DontDelete = true;
			vector = MapTile.Neighbor(Pos, Direction.South);
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type = new DebugRoad();
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type.DontDelete = true;
			vector = MapTile.Neighbor(Pos, Direction.SouthWest);
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type = new DebugRoad();
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type.DontDelete = true;
		}
	}
	/// <summary>
	/// Composite event: its tile is not a wall and it keeps the base PosSet and EventWall, while
	/// Add builds two BlockEvents above it.
	/// </summary>
	public class ChainEvent : TileType
	{
		/// <summary>
		/// The two BlockEvent tiles placed by Add, in north-east then north-west order.
		/// </summary>
		public List<MapTile> MainEvOb = new List<MapTile>();

		public ChainEvent()
		{
			Wall = false;
			DontDelete = true;
			NeedSpace = 2;
			SpriteType = TILESPRITE.NULL;
		}

		public override void Add(ref HexMap Map, Vector2 Pos)
		{
			List<MapTile> list = new List<MapTile>();
			BlockEvent blockEvent = new BlockEvent();
			Vector2 vector = MapTile.Neighbor(Pos, Direction.NorthEast);
			// BlockEvent.Add writes a new BlockEvent and registers the tile, so both side tiles
			// enter EventTileList before the chain tile itself.
			blockEvent.Add(ref Map, vector);
			list.Add(Map.MapObject[(int)vector.x, (int)vector.y]);
			vector = MapTile.Neighbor(Pos, Direction.NorthWest);
			blockEvent.Add(ref Map, vector);
			list.Add(Map.MapObject[(int)vector.x, (int)vector.y]);
			vector = MapTile.Neighbor(Pos, Direction.SouthEast);
			// The two southern diagonals become protected plain Road, not DebugRoad.
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type = new Road();
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type.DontDelete = true;
			vector = MapTile.Neighbor(Pos, Direction.SouthWest);
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type = new Road();
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type.DontDelete = true;
			// A separate ChainEvent instance is stored on the map so MainEvOb belongs to that
			// tile, not to the object Add was called on.
			ChainEvent chainEvent = new ChainEvent();
			chainEvent.MainEvOb = list;
			Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type = chainEvent;
			Map.EventTileList.Add(Map.MapObject[(int)Pos.x, (int)Pos.y]);
			Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type.DontDelete = true;
		}
	}
	public class Tutorial_Tent : TileType
	{
		public Tutorial_Tent()
		{
	        this.SpriteType = TILESPRITE.EVENT;
	    }
	}
	public class DemoEvent_Door : TileType
	{
		public DemoEvent_Door()
		{
	        this.SpriteType = TILESPRITE.START;
	    }
	}
	public class DemoEvent_Start : TileType
	{
		public DemoEvent_Start()
		{
		}
	}
	public class DebugRoad : TileType
	{
		public DebugRoad()
		{
		}

		public override Color DebugColor()
		{
			return Color.cyan;
		}
	}
	public class Road : TileType
	{
		public Road()
		{
		}

		public override Color DebugColor()
		{
			return Color.white;
		}
	}
	/// <summary>
	/// Map edge: an undeletable wall that also blocks fog; EventWall loops skip Border cells
	/// instead of overwriting them.
	/// </summary>
	public class Border : TileType
	{
		public Border()
		{
			DontDelete = true;
	        Wall = true;
	        FogWall = true;
	    }

		public override Color DebugColor()
		{
			return Color.black;
		}
	}
	/// <summary>
	/// Ordinary wall; unlike Border it is not DontDelete, so placement steps may replace it unless
	/// a caller sets the flag.
	/// </summary>
	public class Block : TileType
	{

		public Block()
		{
	        Wall = true;
	        FogWall = true;
	    }

		public override Color DebugColor()
		{
			return Color.gray;
		}

		public override Vector2 PosSet(HexMap Map)
		{
			// Range reaches one cell closer to the edge than BorderSize, and no spacing check is
			// done.
			int x = UnityEngine.Random.Range(BorderSize - 1, Map.MapObject.GetLength(0) - (BorderSize - 1));
			int y = UnityEngine.Random.Range(BorderSize - 1, Map.MapObject.GetLength(1) - (BorderSize - 1));
			return new Vector2(x, y);
		}

		public override void Add(ref HexMap Map, Vector2 Pos)
		{
			// Blocks are written to the grid only; they never enter EventTileList and so never
			// affect event spacing.
			Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type = new Block();
		}
	}
	public class Camp : TileType
	{
		public Camp()
		{
			Wall = false;
	    }

		public override void Add(ref HexMap Map, Vector2 Pos)
		{
			// Writes a Block at Pos and does not register it in EventTileList.
			Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type = new Block();
		}
	}
	/// <summary>
	/// Treasure-like tile that inherits ItemEvent's PosSet and EventWall and differs only in
	/// sprite, debug colour and the type Add writes.
	/// </summary>
	public class Store : ItemEvent
	{
		public Store()
		{
	        SpriteType = TILESPRITE.STORE;
	    }

		public override Color DebugColor()
		{
			return Color.red;
		}

		public override void Add(ref HexMap Map, Vector2 Pos)
		{
			Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type = new Store();
			Map.EventTileList.Add(Map.MapObject[(int)Pos.x, (int)Pos.y]);
		}
	}
	/// <summary>
	/// Generic event tile; unlike the other event kinds it sets no Wall or DontDelete flag.
	/// </summary>
	public class Event : TileType
	{

		public GDEFieldObjectData EventObject;
		public List<ItemBase> PlusReward = new List<ItemBase>();

		public Event()
		{
	        SpriteType = TILESPRITE.EVENT;
	    }

		public override Color DebugColor()
		{
			return Color.red;
		}

		public override Vector2 PosSet(HexMap Map)
		{
			int num = 0;
			while (true)
			{
				int num2 = 0;
				if (num >= 50)
				{
					num2 = num / 50;
				}
				int num3 = UnityEngine.Random.Range(BorderSize, Map.MapObject.GetLength(0) - BorderSize);
				int num4 = UnityEngine.Random.Range(BorderSize, Map.MapObject.GetLength(1) - BorderSize);
				bool flag = false;
				// Radius is width × height / 200 floored, minimum 2, and every registered event
				// counts at the same radius; a 40x30 map gives 6.
				int num5 = (int)(Map.Size.x * Map.Size.y / 200f);
				if(num5<=1)
				{
					num5 = 2;
				}
				num5 -= num2;
				for (int i = 0; i < Map.EventTileList.Count; i++)
				{
					if (MapTile.Distance(new Vector2(num3, num4), Map.EventTileList[i].Info.Pos) <= num5)
					{
						flag = true;
					}
				}
				if (!flag)
				{
					// After a clear sample the point is nudged by PosFinder within 0.55 of the
					// radius, floored and capped at 4, e.g. radius 6 gives range 3 and radius 15
					// gives 4.
					int num6 = (int)((float)num5 * 0.55f);
					if (num6 >= 4)
					{
						num6 = 4;
					}
					return PosFinder(Map, new Vector2(num3, num4), num6);
				}
				num++;
			}
		}

		public override void Add(ref HexMap Map, Vector2 Pos)
		{
			Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type = new Event();
			Map.EventTileList.Add(Map.MapObject[(int)Pos.x, (int)Pos.y]);
		}
	}
	/// <summary>
	/// Undeletable teleport tile, placed only on existing road where two event routes do not
	/// overlap.
	/// </summary>
	public class TeleportTile : TileType
	{
		public TeleportTile()
		{
			SpriteType = TILESPRITE.TELEPORT;
			DontDelete = true;
	    }

		public override Vector2 PosSet(HexMap Map)
		{
			int num = 0;
			while (true)
			{
				int num2 = UnityEngine.Random.Range(BorderSize, Map.MapObject.GetLength(0) - BorderSize);
				int num3 = UnityEngine.Random.Range(BorderSize, Map.MapObject.GetLength(1) - BorderSize);
				bool flag = false;
				// Samples are only considered on Road or DebugRoad cells; any other cell is
				// resampled with no relaxation.
				if (Map.MapObject[num2, num3].Info.Type is Road || Map.MapObject[num2, num3].Info.Type is DebugRoad)
				{
					int num4 = 0;
					List<List<Vector2>> list = new List<List<Vector2>>();
					AStar aStar = new AStar();
					for (int i = 0; i < Map.EventTileList.Count; i++)
					{
						// Routes are traced from each event except Monster and TeleportTile tiles;
						// an event with no path (null NowNode) is left out.
						if (!(Map.EventTileList[i].Info.Type is Monster) && !(Map.EventTileList[i].Info.Type is TeleportTile))
						{
							aStar.SimpleStart(Map.EventTileList[i].Pos, new Vector2(num2, num3), Map.MapObject);
							if (aStar.NowNode == null)
							{
								continue;
							}
							list.Add(new List<Vector2>());
							Node nowNode = aStar.NowNode;
							// Walks the Parent chain from NowNode back to the root, storing each
							// route in reverse order of the walk.
							while (true)
							{
								list[list.Count - 1].Add(nowNode.Pos);
								if (nowNode.Parent == null)
								{
									break;
								}
								nowNode = nowNode.Parent;
							}
						}
					}
					bool flag2 = false;
					// The candidate needs at least two routes, and one of the later routes must
					// share no cell with the first; index 0 of each route is left out of the
					// comparison.
					for (int j = 1; j < list.Count; j++)
					{
						bool flag3 = false;
						for (int k = 1; k < list[0].Count; k++)
						{
							for (int l = 1; l < list[j].Count; l++)
							{
								if (list[0][k] == list[j][l])
								{
									flag3 = true;
								}
							}
						}
						if (!flag3)
						{
							flag2 = true;
							break;
						}
					}
					if (!flag2)
					{
						continue;
					}
					// Spacing: within 6 of another TeleportTile or within 1 of a Start rejects the
					// sample, and any other event only rejects it when the distance is 0.
					for (int m = 0; m < Map.EventTileList.Count; m++)
					{
						if (Map.EventTileList[m].Info.Type is TeleportTile)
						{
							num4 = 6;
						}
						if (Map.EventTileList[m].Info.Type is Start)
						{
							num4 = 1;
						}
						if (MapTile.Distance(new Vector2(num2, num3), Map.EventTileList[m].Info.Pos) <= num4)
						{
							flag = true;
						}
						// Resetting after every entry keeps one event's radius from carrying over
						// to the next.
						num4 = 0;
					}
					if (!flag)
					{
						// num4 is 0 when the loop ends, so PosFinder is called with range 0 here.
						int num5 = (int)((float)num4 * 0.55f);
						if (num5 >= 4)
						{
							num5 = 4;
						}
						return PosFinder(Map, new Vector2(num2, num3), num5);
					}
				}
				num++;
			}
		}

		public override void Add(ref HexMap Map, Vector2 Pos)
		{
			Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type = new TeleportTile();
			Map.EventTileList.Add(Map.MapObject[(int)Pos.x, (int)Pos.y]);
		}
	}
	public class LightTile : TileType
	{
		public LightTile()
		{
			SpriteType = TILESPRITE.LIGHT;
			DontDelete = true;
	    }

		/// <summary>
		/// Resamples until the spot is more than 6 from every LightTile, more than 1 from a Start
		/// and not on any other event; nothing relaxes with the try count.
		/// </summary>
		public override Vector2 PosSet(HexMap Map)
		{
			int num = 0;
			while (true)
			{
				int num2 = UnityEngine.Random.Range(BorderSize, Map.MapObject.GetLength(0) - BorderSize);
				int num3 = UnityEngine.Random.Range(BorderSize, Map.MapObject.GetLength(1) - BorderSize);
				bool flag = false;
				int num4 = 0;
				for (int i = 0; i < Map.EventTileList.Count; i++)
				{
					if (Map.EventTileList[i].Info.Type is LightTile)
					{
						num4 = 6;
					}
					if (Map.EventTileList[i].Info.Type is Start)
					{
						num4 = 1;
					}
					if (MapTile.Distance(new Vector2(num2, num3), Map.EventTileList[i].Info.Pos) <= num4)
					{
						flag = true;
					}
					num4 = 0;
				}
				if (!flag)
				{
					// As in TeleportTile, num4 is back to 0 at this point, so the PosFinder range
					// is 0.
					int num5 = (int)((float)num4 * 0.55f);
					if (num5 >= 4)
					{
						num5 = 4;
					}
					return PosFinder(Map, new Vector2(num2, num3), num5);
				}
				num++;
			}
		}

		public override void Add(ref HexMap Map, Vector2 Pos)
		{
			Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type = new LightTile();
			Map.EventTileList.Add(Map.MapObject[(int)Pos.x, (int)Pos.y]);
		}
	}
	/// <summary>
	/// Undeletable wall tile drawn with the LIGHT sprite; IsUnlocked and IsView are not set by this
	/// code.
	/// </summary>
	public class HiddenWall : TileType
	{
		public bool IsUnlocked;

		public bool IsView;

		public HiddenWall()
		{
			Wall = true;
			DontDelete = true;
			SpriteType = TILESPRITE.LIGHT;
		}

		public override void Add(ref HexMap Map, Vector2 Pos)
		{
			Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type = new HiddenWall();
			Map.EventTileList.Add(Map.MapObject[(int)Pos.x, (int)Pos.y]);
		}

		/// <summary>
		/// Picks the ordinary, deletable Block cell next to any event that has the most non-wall
		/// neighbours, so opening it joins the most open space.
		/// </summary>
		public override Vector2 PosSet(HexMap Map)
		{
			List<MapTile> list = new List<MapTile>();
			List<MapTile> list2 = new List<MapTile>();
			foreach (MapTile eventTile in Map.EventTileList)
			{
				list2.InsertRandom(eventTile);
			}
			foreach (MapTile item in list2)
			{
				List<Vector2> list3 = MapTile.MapRange(item.Cube, 1, Map.Size);
				foreach (Vector2 item2 in list3)
				{
					// A block touching two events is added once for each, so the list can hold
					// duplicates.
					if (Map.MapObject[(int)item2.x, (int)item2.y].Info.Type is Block && !Map.MapObject[(int)item2.x, (int)item2.y].Info.Type.DontDelete)
					{
						list.Add(Map.MapObject[(int)item2.x, (int)item2.y]);
					}
				}
			}
			// Returns Vector2.zero when no event touches a deletable Block; that same value is
			// also returned if sorting throws.
			if (list.Count == 0)
			{
				Debug.Log("비밀벽못만듬");
				return Vector2.zero;
			}
			try
			{
				// Ascending sort by the count of non-Wall, non-null cells within range 1 of each
				// candidate, so Last() is the most open one.
				list.Sort(delegate(MapTile A, MapTile B)
				{
					int num = 0;
					foreach (Vector2 item3 in MapTile.MapRange(A.Cube, 1, Map.Size))
					{
						if (Map.MapObject[(int)item3.x, (int)item3.y] != null && !Map.MapObject[(int)item3.x, (int)item3.y].Info.Type.Wall)
						{
							num++;
						}
					}
					int num2 = 0;
					foreach (Vector2 item4 in MapTile.MapRange(B.Cube, 1, Map.Size))
					{
						if (Map.MapObject[(int)item4.x, (int)item4.y] != null && !Map.MapObject[(int)item4.x, (int)item4.y].Info.Type.Wall)
						{
							num2++;
						}
					}
					return (num <= num2) ? ((num >= num2) ? 0 : (-1)) : 1;
				});
				return list.Last().Pos;
			}
			catch
			{
				Debug.Log("error 비밀벽못만듬");
				return Vector2.zero;
			}
		}
	}
	/// <summary>
	/// Starting tile, kept near the left edge; it has no DontDelete flag of its own.
	/// </summary>
	public class Start : TileType
	{

		
		public Start() 
		{
			SpriteType = TILESPRITE.START;
		}

		public override Color DebugColor()
		{
			return Color.blue;
		}

		public override Vector2 PosSet(HexMap Map)
		{
			// With BorderSize 3, x is 3 or 4, and y lies in [3, Size.y - 5).
			int x = UnityEngine.Random.Range(BorderSize, 5);
			int y = UnityEngine.Random.Range(BorderSize, (int)Map.Size.y - BorderSize - 2);
			return new Vector2(x, y);
		}

		public override void Add(ref HexMap Map, Vector2 Pos)
		{
			List<Vector2> list = MapTile.MapRange(Pos, 1, Map.Size);
			foreach (Vector2 item in list)
			{
				// Turns any Block within range 1 of the start into DebugRoad before placing the
				// Start.
				if (Map.MapObject[(int)item.x, (int)item.y].Info.Type is Block)
				{
					Map.MapObject[(int)item.x, (int)item.y].Info.Type = new DebugRoad();
				}
			}
			Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type = new Start();
			Map.EventTileList.Add(Map.MapObject[(int)Pos.x, (int)Pos.y]);
		}
	}
	/// <summary>
	/// Boss variant that reuses Boss.PosSet but shifts its own placement and reshapes the area
	/// differently.
	/// </summary>
	public class MiniBoss : Boss
	{
		public MiniBoss()
		{
		}

		public override void Add(ref HexMap Map, Vector2 Pos)
		{
			// The tile is placed one step south-east of the chosen position, not on it.
			Pos = MapTile.Neighbor(Pos, Direction.SouthEast);
			Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type = new MiniBoss();
			Map.EventTileList.Add(Map.MapObject[(int)Pos.x, (int)Pos.y]);
		}

		public override void EventWall(ref HexMap Map, Vector2 Pos)
		{
			// Everything within 2 becomes a protected Block, then Pos and its three southern
			// neighbours are carved back to protected road.
			List<Vector2> list = MapTile.MapRange(Pos, 2, Map.Size);
			List<Vector2> list2 = MapTile.MapRange(Pos, 1, Map.Size);
			Vector2 vector = Pos;
			foreach (Vector2 item in list)
			{
				if (!(Map.MapObject[(int)item.x, (int)item.y].Info.Type is Border))
				{
					Map.MapObject[(int)item.x, (int)item.y].Info.Type = new Block();
					Map.MapObject[(int)item.x, (int)item.y].Info.Type.DontDelete = true;
				}
			}
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type = new DebugRoad();
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type.DontDelete = true;
			vector = MapTile.Neighbor(Pos, Direction.SouthEast);
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type = new DebugRoad();
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type.DontDelete = true;
			vector = MapTile.Neighbor(Pos, Direction.South);
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type = new DebugRoad();
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type.DontDelete = true;
			vector = MapTile.Neighbor(Pos, Direction.SouthWest);
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type = new DebugRoad();
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type.DontDelete = true;
			// The rest of the range-1 ring keeps its type but is marked DontDelete.
			foreach (Vector2 item2 in list2)
			{
				Map.MapObject[(int)item2.x, (int)item2.y].Info.Type.DontDelete = true;
			}
			// Places a protected TeleportTile two x-units from Pos and registers it as an event.
			vector = Pos - new Vector2(2f, 0f);
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type = new TeleportTile();
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type.DontDelete = true;
			Map.EventTileList.Add(Map.MapObject[(int)vector.x, (int)vector.y]);
		}
	}
	/// <summary>
	/// Boss tile placed near the right edge with a road leading out to the south-west.
	/// </summary>
	public class Boss : TileType
	{
		public Boss()
		{
			DontDelete = true;
			NeedSpace = 3;
			SpriteType = TILESPRITE.BOSS;
	    }

		public override Color DebugColor()
		{
			return Color.magenta;
		}

		public override Vector2 PosSet(HexMap Map)
		{
			int num = 0;
			int num2 = 0;
			while (true)
			{
				if (num2 >= 50)
				{
					num = num2 / 50;
				}
				// x lies in [width - 6, width - 4) with BorderSize 3, e.g. 24 or 25 on a 30-wide
				// grid; y lies in [7, height - 5).
				int num3 = UnityEngine.Random.Range(Map.MapObject.GetLength(0) - 6, Map.MapObject.GetLength(0) - (BorderSize + 1));
				int num4 = UnityEngine.Random.Range(7, Map.MapObject.GetLength(1) - 5);
				bool flag = false;
				for (int i = 0; i < Map.EventTileList.Count; i++)
				{
					// The radius is reset per entry: Start needs 1 + (width + height) / 7, e.g. 8
					// on 30x20 and never relaxed, while other events need 3 minus the relaxation.
					int num5 = 3;
					if (Map.EventTileList[i].Info.Type is Start)
					{
						num5 = 1 + (Map.MapObject.GetLength(0) + Map.MapObject.GetLength(1)) / 7;
					}
					else
					{
						num5 -= num;
					}
					if (MapTile.Distance(new Vector2(num3, num4), Map.EventTileList[i].Info.Pos) <= num5)
					{
						flag = true;
					}
				}
				if (!flag)
				{
					return new Vector2(num3, num4);
				}
				num2++;
			}
		}

		public override void Add(ref HexMap Map, Vector2 Pos)
		{
			Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type = new Boss();
			Map.EventTileList.Add(Map.MapObject[(int)Pos.x, (int)Pos.y]);
		}

		public override void EventWall(ref HexMap Map, Vector2 Pos)
		{
			List<Vector2> list = MapTile.MapRange(Pos, 2, Map.Size);
			List<Vector2> list2 = MapTile.MapRange(Pos, 1, Map.Size);
			foreach (Vector2 item in list)
			{
				if (!(Map.MapObject[(int)item.x, (int)item.y].Info.Type is Border))
				{
					Map.MapObject[(int)item.x, (int)item.y].Info.Type = new Block();
					Map.MapObject[(int)item.x, (int)item.y].Info.Type.DontDelete = true;
				}
			}
			foreach (Vector2 item2 in list2)
			{
				list.Remove(item2);
			}
			// Lays a three-cell road stepping south-west, north-west, then south-west from Pos,
			// left deletable.
			Vector2 vector = MapTile.Neighbor(Pos, Direction.SouthWest);
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type = new DebugRoad();
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type.DontDelete = false;
			vector = MapTile.Neighbor(vector, Direction.NorthWest);
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type = new DebugRoad();
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type.DontDelete = false;
			vector = MapTile.Neighbor(vector, Direction.SouthWest);
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type = new DebugRoad();
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type.DontDelete = false;
			// This loop runs after the road, so any of those three cells lying within range 1 end
			// up protected DebugRoad again.
			foreach (Vector2 item3 in list2)
			{
				Map.MapObject[(int)item3.x, (int)item3.y].Info.Type = new DebugRoad();
				Map.MapObject[(int)item3.x, (int)item3.y].Info.Type.DontDelete = true;
			}
			// As in MiniBoss, a protected, registered TeleportTile goes two x-units from Pos.
			vector = Pos - new Vector2(2f, 0f);
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type = new TeleportTile();
			Map.MapObject[(int)vector.x, (int)vector.y].Info.Type.DontDelete = true;
			Map.EventTileList.Add(Map.MapObject[(int)vector.x, (int)vector.y]);
		}
	}
}
