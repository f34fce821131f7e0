/*
 * Declares identifiers for music tracks, sound effects and the two sound channels.
 */
using UnityEngine;

/// <summary>
///  사운드 이넘들
/// </summary>
public enum MUSIC
{
    TITLE,
    /// <summary>
    /// STAGE1 to STAGE12 have values 1 to 12, matching their stage numbers.
    /// </summary>
    STAGE1,
    STAGE2,
    STAGE3,
    STAGE4,
    STAGE5,
    STAGE6,
    STAGE7,
    STAGE8,
    STAGE9,
    STAGE10,
    STAGE11,
    STAGE12,
}


public enum SFX
{
	JUMP,
    DEATH,
    CLICK_DOWN,
    CLICK_UP,
    STAGE_CLEAR,
    INFINITEJUMP,
    ITEMSOUNDWITHUNLOCK
}


public enum SOUNDOnOff
{
    /// <summary>
    /// These members share names with the MUSIC and SFX enum types.
    /// </summary>
    MUSIC,
    SFX
}
