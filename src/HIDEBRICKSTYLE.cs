/*
 * Names the hidden block styles: nineteen H_ members followed by thirteen V_ members.
 */
using UnityEngine;

/// <summary>
/// 숨겨진 블록의 스타일
/// </summary>
public enum HIDEBRICKSTYLE
{
    H_1,
    H_2,
    H_3,
    H_4,
    H_5,
    H_6,
    H_7,
    H_8,
    H_9,
    H_10,
    H_11,
    H_12,
    H_13,
    H_14,
    H_15,
    H_16,
    H_17,
    H_18,
    H_19,
    /// <summary>
    /// V_1 has value 19, directly after H_19 at 18.
    /// </summary>
    V_1,
    V_2,
    V_3,
    V_4,
    V_5,
    V_6,
    V_7,
    V_8,
    V_9,
    V_10,
    V_11,
    V_12,
    V_13
}
