using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 던전 맵에 생성되는 타일 한개를 의미합니다.
/// 이 타일은 타일 위치 정보와 타일 종류, 이벤트 및 이동, 회복 정보, 오브젝트를 가지고있으며
/// 벽, 길, 몬스터, 해골, 이쿼리같은 아이템들을 타일이 가지고 있습니다.
/// </summary>
public class MapTile
{
    /// <summary>
    /// 이 타일이 소속된 맵
    /// </summary>
    public HexMap MyMap;

    public Vector2 Pos => Info.Pos;

    public Vector3 Cube => VecToCube(Pos);

    /// <summary>
    /// UnityEngin GameObject와 연결
    /// </summary>
    public GameObject TileObject;

    /// <summary>
    /// 타일에 설정된 정보
    /// </summary>
    public TileInfo Info;

    public Collider2D PosEnter;

    public HexTile HexTileComponent;

    public GameObject MonsterEffect;

    /// <summary>
    /// 이 블록을 가지고 있는 유저가 해당 타일로 인하여 포획될때 실행될 함수
    /// </summary>
    public EventObject TileEventObject;
    public List<MapTile_Iso> MyTiles;
    public MapTile()
    {
    }

    /// <summary>
    /// 매개 변수로 들어온 방향에 해당하는 이웃 타일을 반환
    /// 범위 밖이라면 null
    /// </summary>
    /// <param name="direction"></param>
    public MapTile NeighborTile(Direction direction)
    {
        Vector2 getpos = Neighbor(Pos, direction);

        if (getpos.x >= MyMap.Size.x || getpos.x < 0 ||
           getpos.y >= MyMap.Size.y || getpos.y < 0)
        {
            // Outside the map this returns a fresh empty MapTile, not null, so callers must check
            // for an empty Info instead.
            return new MapTile();
        }
        else if (MyMap.MapObject[(int)getpos.x, (int)getpos.y] != null)
        {
            return MyMap.MapObject[(int)getpos.x, (int)getpos.y];
        }

        // An empty grid cell also yields an empty MapTile rather than null.
        return new MapTile();
    }

    public void SetIsoTile(IsoMap Map)
    {
        MyTiles = new List<MapTile_Iso>();
        // Each hex tile covers a fixed patch of iso cells: rows of 3, 7 and 5 cells plus one tip
        // cell, 16 in all.
        Vector2 IsoPos = IsoMap.HexToIsoPos(Pos);

        //짝수
        if (Pos.x % 2 == 0)
        {
            for (int i = 2; i <= 4; i++)
            {
                IsoCheck(Map, (int)IsoPos.x + i, (int)IsoPos.y + 1);
            }
            for (int i = 0; i <= 6; i++)
            {
                IsoCheck(Map, (int)IsoPos.x + i, (int)IsoPos.y);
            }
            for (int i = 1; i <= 5; i++)
            {
                IsoCheck(Map, (int)IsoPos.x + i, (int)IsoPos.y - 1);
            }
            IsoCheck(Map, (int)IsoPos.x + 3, (int)IsoPos.y - 2);
        }
        else//홀수
        {
            for (int i = 2; i <= 4; i++)
            {
                IsoCheck(Map, (int)IsoPos.x + i, (int)IsoPos.y - 1);
            }
            for (int i = 0; i <= 6; i++)
            {
                IsoCheck(Map, (int)IsoPos.x + i, (int)IsoPos.y);
            }
            for (int i = 1; i <= 5; i++)
            {
                IsoCheck(Map, (int)IsoPos.x + i, (int)IsoPos.y + 1);
            }
            IsoCheck(Map, (int)IsoPos.x + 3, (int)IsoPos.y + 2);
        }
    }
    public void IsoCheck(IsoMap Map, int x, int y)
    {
        // Iso cells outside the iso map are skipped, so tiles on the edge cover fewer than 16
        // cells.
        if (x < 0 || x >= Map.Size.x || y < 0 || y >= Map.Size.y)
            return;
        MyTiles.Add(Map.MapObject[x, y]);
    }

    public int WallFinder(Vector2 Pos)
    {
        // The range-1 list includes the tile itself, so a Block or Border centre counts toward the
        // total.
        List<Vector2> Lists = MapRange(Pos, 1, MyMap.Size);
        int Count = 0;
        for (int i = 0; i < Lists.Count; i++)
        {
            if (MyMap.MapObject[(int)Lists[i].x, (int)Lists[i].y].Info.Type is TileTypes.Block ||
                MyMap.MapObject[(int)Lists[i].x, (int)Lists[i].y].Info.Type is TileTypes.Border)
                Count++;
        }

        return Count;
    }

    /// <summary>
    /// 헥스타일 방식에 맞게 입력 된 타일의
    /// 매개 변수로 들어온 방향에 해당하는 이웃 타일 위치를 반환
    /// </summary>
    /// <param name="Tile"></param>
    /// <param name="direction"></param>
    /// <returns></returns>
    public static Vector2 Neighbor(Vector2 Tile, Direction direction)
    {
        // Odd columns sit half a tile higher, so their diagonal neighbours are one row up compared
        // with even columns. Negative odd x gives -1 here and falls through to the even branch.
        if (Tile.x % 2 == 1)
        {
            switch (direction)
            {
                case Direction.North:
                    Tile.y += 1;
                    break;

                case Direction.NorthEast:
                    Tile.x += 1;
                    Tile.y += 1;
                    break;

                case Direction.SouthEast:
                    Tile.x += 1;
                    break;

                case Direction.South:
                    Tile.y -= 1;
                    break;

                case Direction.SouthWest:
                    Tile.x -= 1;
                    break;

                case Direction.NorthWest:
                    Tile.x -= 1;
                    Tile.y += 1;
                    break;
            }
        }
        else
        {
            switch (direction)
            {
                case Direction.North:
                    Tile.y += 1;
                    break;

                case Direction.NorthEast:
                    Tile.x += 1;
                    break;

                case Direction.SouthEast:
                    Tile.x += 1;
                    Tile.y -= 1;
                    break;

                case Direction.South:
                    Tile.y -= 1;
                    break;

                case Direction.SouthWest:
                    Tile.x -= 1;
                    Tile.y -= 1;
                    break;

                case Direction.NorthWest:
                    Tile.x -= 1;
                    break;
            }
        }
        return Tile;
    }

    /// <summary>
    /// Info를 만들고 위치 설정
    /// </summary>
    public void Init(Vector2 Pos, HexMap Map)
    {
        this.MyMap = Map;
        Info = new TileInfo();

        Info.Pos = Pos;
    }

    public void Create(GameObject Ob,Transform Parent)
    {
        TileObject = Ob;
        Ob.transform.SetParent(Parent);

        HexTileComponent = Ob.GetComponent<HexTile>();
        HexTileComponent.Tile = this;
    }

    /// <summary>
    /// 매개 변수로 들어온 타일까지의 거리를 반환
    /// </summary>
    /// <param name="Start"></param>
    /// <param name="Dest"></param>
    /// <returns></returns>
    public static int Distance(Vector2 Start, Vector2 Dest)
    {
        Vector3 MyPos = VecToCube(Start);
        Vector3 TargetPos = VecToCube(Dest);

        // Hex distance is the largest axis difference in cube coordinates. For example, (0,0) to
        // (2,1) gives cubes (0,0,0) and (2,-3,1), so the distance is 3.
        return (int)Mathf.Max(Mathf.Abs(MyPos.x - TargetPos.x),
                            Mathf.Abs(MyPos.y - TargetPos.y),
                            Mathf.Abs(MyPos.z - TargetPos.z));
    }

    /// <summary>
    /// 벡터를 큐브 형식으로 변환한 값을 반환합니다.
    /// </summary>
    /// <param name="vec"></param>
    /// <returns></returns>
    public static Vector3 VecToCube(Vector2 vec)
    {
        Vector3 Pos = Vector3.zero;

        Pos.x = vec.x;
        // Offset column to cube: for (3,2), z = 2 - (3-1)/2 = 1 and y = -4.
        Pos.z = vec.y - (vec.x - ((int)vec.x & 1)) / 2;
        Pos.y = -Pos.x - Pos.z;

        return Pos;
    }

    /// <summary>
    /// 큐브값을 벡터값으로 변환합니다.
    /// </summary>
    /// <param name="Cube"></param>
    /// <returns></returns>
    public static Vector2 CubeToVec(Vector3 Cube)
    {
        return CubeToVec(Cube.x, Cube.y, Cube.z);
    }

    public static Vector2 CubeToVec(float x, float y, float z)
    {
        Vector2 Pos = Vector2.zero;

        Pos.x = x;
        // This is the inverse of VecToCube, so for cube (3,-4,1) it returns (3,2).
        Pos.y = z + (x - ((int)x & 1)) / 2;

        return Pos;
    }

    /// <summary>
    /// 매개 변수로 들어온 Range 만큼의 이동 범위 좌표들을 반환합니다.
    /// </summary>
    /// <param name="CenterCube"></param>
    /// <param name="range"></param>
    /// <returns></returns>
    public static List<Vector2> GetRange(Vector3 CenterCube, int range)
    {
        List<Vector2> vec = new List<Vector2>();

        // The loop scans a cube of side 2·range+1 and keeps only points where x+y+z=0, which gives
        // 3r(r+1)+1 hexes, or 7 for range 1.
        for (int x = (int)CenterCube.x - range; x <= range + (int)CenterCube.x; x++)
        {
            for (int y = (int)CenterCube.y - range; y <= range + (int)CenterCube.y; y++)
            {
                for (int z = (int)CenterCube.z - range; z <= range + (int)CenterCube.z; z++)
                {
                    if ((x + y + z) == 0)
                        vec.Add(CubeToVec(x, y, z));
                }
            }
        }
        return vec;
    }

    public static List<Vector2> MapRange(Vector3 CenterCube, int range, Vector2 Size)
    {
        List<Vector2> Pose = GetRange(CenterCube, range);

        for (int i = 0; i < Pose.Count; i++)
        {
            if (Pose[i].x >= 0 && Pose[i].x < Size.x &&
                Pose[i].y >= 0 && Pose[i].y < Size.y)
            {
                continue;
            }

            // Stepping i back after the removal keeps the next element from being skipped.
            Pose.RemoveAt(i);
            i -= 1;
        }

        return Pose;
    }
    public static List<Vector2> MapRange(Vector2 VectorPos, int range, Vector2 Size)
    {
        return MapRange(VecToCube(VectorPos), range, Size);
    }

}
