using UnityEngine;

/// <summary>
/// 타일 관련 정보설정 입니다.
/// 
/// 
/// </summary>
public class TileInfo
{
    /// <summary>
    /// 타일 위치
    /// </summary>
    public Vector2 Pos;

    /// <summary>
    /// Every tile starts fogged until something clears it.
    /// </summary>
    public bool Fog = true;

    /// <summary>
    /// 타일 종류
    /// </summary>
    public TileType Type;

    public bool Open = false;
    public bool Cursed;
}
