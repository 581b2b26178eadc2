/*
 * Holds a hex tile grid with its event tiles, stage data and boss-door flag, and answers queries
 * on it: path length by A*, the start tile, and iso-to-hex coordinate mapping. MapObject must be
 * filled, with each tile's HexTile component linked, before Set or DebugSet run.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

/// <summary>
/// 타일 맵 데이터입니다.
///
/// 
/// </summary>
public class HexMap
{
    /// <summary>
    /// 생성된 이벤트 타일만 담는 리스트
    /// </summary>
    public List<MapTile> EventTileList = new List<MapTile>(); 

    /// <summary>
    /// 맵 배열
    /// </summary>
    public MapTile[,] MapObject;
    public GameDataEditor.GDEStageData StageData;

    /// <summary>
    /// 보스맵 열림/닫힘 여부
    /// </summary>
    public bool DoorOpen;

    public Vector2 EncounterSize;

    /// <summary>
    /// X is the first array dimension, Y the second.
    /// </summary>
    public Vector2 Size
    {
        get
        {
            return new Vector2(MapObject.GetLength(0), MapObject.GetLength(1));
        }
    }

    /// <summary>
    /// Runs A* over MapObject and returns -1 when it ends with no node, otherwise the Count() of
    /// that node.
    /// </summary>
    public int PathDistance(Vector2 Start, Vector2 Dest)
    {
        AStar aStar = new AStar();
        aStar.SimpleStart(Start, Dest, MapObject);

        if (aStar.NowNode == null)
            return -1;

        int i = aStar.NowNode.Count();
        return i;
    }

    /// <summary>
    /// Returns the first Start or DemoEvent_Start tile in list order, or null if there is none.
    /// </summary>
    public MapTile StartTile
    {
        get
        {
            for(int i = 0; i < EventTileList.Count; i++)
            {
                if (EventTileList[i].Info.Type is TileTypes.Start ||
                    EventTileList[i].Info.Type is TileTypes.DemoEvent_Start)
                    return EventTileList[i];
            }
            return null;
        }
    }

    /// <summary>
    /// Every cell must be non-null with a HexTileComponent, or this throws.
    /// </summary>
    public void Set()
    {
        for (int i = 0; i < MapObject.GetLength(0); i++)
        {
            for (int j = 0; j < MapObject.GetLength(1); j++)
            {
                //초기화 하겠다
                MapObject[i, j].HexTileComponent.Init();
            }
        }
    }

    /// <summary>
    /// Tints each sprite by its tile type and shows "i,j" on the child DebugText.
    /// </summary>
    public void DebugSet()
    {
        for (int i = 0; i < MapObject.GetLength(0); i++)
        {
            for (int j = 0; j < MapObject.GetLength(1); j++)
            {
                MapObject[i, j].HexTileComponent.GetComponent<SpriteRenderer>().color = MapObject[i, j].Info.Type.DebugColor();
                MapObject[i, j].TileObject.transform.Find("DebugText").gameObject.SetActive(true);
                MapObject[i, j].TileObject.transform.Find("DebugText").GetComponent<TextMesh>().text = i.ToString() + "," + j.ToString();
            }
        }
    }
    /// <summary>
    /// Divides x by 4 and y by 2, moves y down one for odd x, then shifts x by -2; e.g. (12,6)
    /// gives (3,3), then (1,3).
    /// </summary>
    public static Vector2 IsoToHexPos(Vector2 Pos)
    {
        Vector2 QPos = new Vector2((float)Pos.x / 4f, (float)Pos.y / 2f);
        

        if (Pos.x % 2 == 1)
        {
            QPos.y -= 1;
        }

        QPos.x -= 2;
        return QPos;
    }
    /// <summary>
    /// Truncates by int cast and indexes with no bounds check, so out-of-range input throws.
    /// </summary>
    public MapTile IsoPosToHex(Vector2 Pos)
    {
        Vector2 QPos = IsoToHexPos(Pos);
        return MapObject[(int)QPos.x, (int)QPos.y];
    }
}
