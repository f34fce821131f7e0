using UnityEngine;

/// <summary>
///  타일의 레이어 종류
/// </summary>
public enum TILELAYER
{
    /// <summary>
    /// Pairs with TILESTYLE, whose background and obstacle values both start from zero.
    /// </summary>
    BG,                         // 배 경
    OBSTACLE                    // 장애물
}
