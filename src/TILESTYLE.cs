using UnityEngine;

/// <summary>
/// 타일의 종류  층을 포함한 종류 ( 총 61개의 등장순서 )
/// </summary>
public enum TILESTYLE
{
    // ( 14개 )  [ 바닥이 2칸이상시 ]
    BRICK_FLOOR_L,  // --- L
    BRICK_FLOOR_C,  // --- C
    BRICK_FLOOR_R,  // --- R
    BRICK_FLOOR_ONE,// --- one!
    BRICK_WALL_L,  // C|
    BRICK_WALL_C,   // CC
    BRICK_WALL_R,   // |C
    BRICK_WALL_ONE, // one
    BRICK_WALL_LB,
    BRICK_WALL_RB,
    BRICK_WALL_B_ONE,
    BRICK_WALL_ULB,
    BRICK_WALL_URB,
    BRICK_WALL_UB_ONE,

    // 바닥 옆벽 아래 ( 4개 ) [ 바닥이 1열 일 때 ]
    BRICK_AIR_FLOOR_B_L,
    BRICK_AIR_FLOOR_B_C,
    BRICK_AIR_FLOOR_B_R,
    BRICK_AIR_FLOOR_B_ONE,

    // 바닥 옆 벽 (4개) [ 바닥이 1열 일 때 ]
    BRICK_WALL_M_LT,
    BRICK_WALL_M_RT,
    BRICK_ONE_M_LT,
    BRICK_ONE_M_RT,

    // 장애물
    BRICK_JUMP,
    BRICK_INFINITJUMP,
    BRICK_HIDEBRICK,
    BRICK_GOAL,

    // 그림자 타일 (11개)
    BRICK_SHADOW_WALL_C,
    BRICK_SHADOW_FLOOR_L,
    BRICK_SHADOW_FLOOR_M,
    BRICK_SHADOW_FLOOR_R,
    BRICK_SHADOW_FLOOR_ONE,
    BRICK_SHADOW_LU,
    BRICK_SHADOW_RU,
    BRICK_SHADOW_LB,
    BRICK_SHADOW_RB,
    BRICK_SHADOW_U2,
    BRICK_SHADOW_B2,

	// 추가된 타일들 
	BRICK_WALL_UC,
	BRICK_WALL_L_UNIQUE,
	BRICK_WALL_C_UNIQUE,
	BRICK_WALL_R_UNIQUE,
	BRICK_WALL_ONE_UNIQUE,
	BRICK_WALL_LB_UNIQUE,
	BRICK_WALL_RB_UNIQUE,
	BRICK_WALL_ONE_B_UNIQUE,
	BRICK_WALL_LT_UNIQUE,
	BRICK_WALL_RT_UNIQUE,
	BRICK_WALL_LT_SIDE,
	BRICK_WALL_RT_SIDE,
	BRICK_WALL_ONE_LBT_SIDE,
	BRICK_WALL_ONE_RBT_SIDE,
	BRICK_WALL_ONE_BOTH_SIDE,

    /// <summary>
    /// This is a count, not a tile: 14 + 4 + 4 + 4 + 11 + 15 = 52 background styles. New background
    /// tiles go above it, and inserting mid-list shifts every later value.
    /// </summary>
    BRICK_BG_UNIQUE_MAX,
    BRICK_BG_MAX = BRICK_BG_UNIQUE_MAX,

    /// <summary>
    /// Obstacle values restart at 0 and overlap background ones. BRICK_THORN equals BRICK_FLOOR_L,
    /// so a switch cannot list both.
    /// </summary>
    BRICK_THORN = 0,            // ========가시 타일
    BRICK_THORN_REVERSE,
    BRICK_STARTPOS,             // 초기 위치잡이로 작동 
    BRICK_JUMP_L,
    BRICK_INFINITJUMP_L,
    BRICK_HIDEBRICK_L,
    BRICK_GOAL_L,
    BRICK_TUTORIAL_L,
    BRICK_INFINITEJUMP_GAURD,   // 무한 가드 이미지 
    /// <summary>
    /// This is 9, so 52 + 9 gives the 61 tiles in the header note.
    /// </summary>
    BRICK_OBSTACLE_MAX
}
