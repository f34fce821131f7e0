/*
 * Holds a fixed table of four-number box-collider adjustments for tile styles, grouped by tile
 * layer. The only public entry, GetBoxColliderDB, rebuilds the whole table through Init and then
 * looks up the style, so no setup call is needed first. A style with no entry yields null, which
 * callers must handle.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoxColliderDB : MonoBehaviour 
{
	/// <summary>
	/// The outer key is the layer and the inner key is the tile style cast to int. BG and OBSTACLE
	/// styles sit in separate inner dictionaries, so equal int values from the two enums do not
	/// collide.
	/// </summary>
	static Dictionary<TILELAYER, Dictionary<int, float[]>> dicColliderDB = null;

	/// <summary>
	/// Replaces the table with a new one on every run. Only BG and OBSTACLE get inner dictionaries,
	/// so any other layer has no entry.
	/// </summary>
	static void Init()
	{
		dicColliderDB = new Dictionary<TILELAYER, Dictionary<int, float[]>>();
		dicColliderDB[TILELAYER.BG] = new Dictionary<int, float[]>();
		dicColliderDB[TILELAYER.OBSTACLE] = new Dictionary<int, float[]>();
		
		// Entries are assigned through the indexer, so if two style names map to the same int, the
		// later line wins.
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.SPIKE_FLOOR] 		=new float[]{ 0f, -0.4f, 1.2f, 0.2f};
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.SPIKE_FLOOR_BLOCK] 	=new float[]{ 0f, -0.4f, 1.2f, 0.2f};		
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.SPIKE_FLOOR_LINE] 	=new float[]{ 0f, -0.4f, 1.0f, 0.2f};	
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.SPIKE_TOP] 			=new float[]{ 0f, -0.4f, 1.2f, 0.2f};	
		
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.MIDDLE_BLOCK] 		=new float[]{ 0f, 0f, 0.8f, 1f};
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.MIDDLE_BLOCK_2] 	=new float[]{ 0f, 0f, 0.8f, 1f};
		
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.PIPE_LB] 			=new float[]{ -0.2f, 0f, 0.4f, 1f};
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.PIPE_LINE_L] 		=new float[]{ -0.2f, 0f, 0.4f, 1f};		
		
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.SINGLE_BLOCK] 		=new float[]{ 0f, -0.4f, 1f, 0.2f};


		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.MIDDLE] 			=new float[]{ 0f, 0f, 0.8f, 1f};
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.MIDDLE_2] 			=new float[]{ 0f, 0f, 0.8f, 1f};
		

		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.PIPE_LINE_RT] 		=new float[]{ 0f, 0f, 0.8f, 1f};
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.PIPE_RT] 			=new float[]{ 0f, 0f, 0.8f, 1f};
		
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.PIPE_LT] 			=new float[]{ 0f, 0f, 0.8f, 1f};
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.PIPE_R] 			=new float[]{ 0f, -0.4f, 1f, 0.2f};
		
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.LEFT_BLOCK] 		=new float[]{ 0f, 0f, 0.8f, 1f};
		
		
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.PIPE_TOP] 			=new float[]{ -0.2f, 0f, 0.4f, 1f};
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.PIPE_BOTTOM] 		=new float[]{ -0.2f, 0f, 0.4f, 1f};
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.PIPE_LINE_B] 		=new float[]{ -0.2f, 0f, 0.4f, 1f};
		
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.SPIKE] 				=new float[]{ -0.1f, 0.05f, 1.2f, 1.1f};
		
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.AIR_MIDDLE_BLOCK] 	=new float[]{ -0.2f, 0.1f, 1.0f, 0.9f};
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.AIR_SINGLE_BLOCK] 	=new float[]{ -0.2f, 0.1f, 1.0f, 0.9f};
		dicColliderDB[TILELAYER.BG][(int) BG_TILE_STYLE.AIR_BLOCK] 			=new float[]{ 0f, 0f, 1f, 1f};
		
		// Obstacle entries reuse some BG number sets; for example, CIRCULAR has the same values as
		// SPIKE.
		dicColliderDB[TILELAYER.OBSTACLE][(int) OBSTACLE_TILE_STYLE.CIRCULAR] 				=new float[]{ -0.1f, 0.05f, 1.2f, 1.1f};
		dicColliderDB[TILELAYER.OBSTACLE][(int) OBSTACLE_TILE_STYLE.CATEPILLER] 			=new float[]{ -0.2f, 0.1f, 1.0f, 0.9f};
		
		dicColliderDB[TILELAYER.OBSTACLE][(int) OBSTACLE_TILE_STYLE.TIMERBLOCK_GREEN] 		=new float[]{ 0f, 0f, 1f, 1f};
		dicColliderDB[TILELAYER.OBSTACLE][(int) OBSTACLE_TILE_STYLE.TIMERBLOCK_RED] 		=new float[]{ 0f, 0f, 1f, 1f};
		
		dicColliderDB[TILELAYER.OBSTACLE][(int) OBSTACLE_TILE_STYLE.WATERPIPE_RED] 			=new float[]{ 0f, 0f, 1f, 50f};
		dicColliderDB[TILELAYER.OBSTACLE][(int) OBSTACLE_TILE_STYLE.WATERPIPE_GREEN] 		=new float[]{ 0f, 0f, 1f, 100f};
		
		//move spawn
		dicColliderDB[TILELAYER.OBSTACLE][(int) OBSTACLE_TILE_STYLE.SPAWN_BLOCK]			=new float[]{ 0, -0.15f, 0.35f, 0.34f};
		dicColliderDB[TILELAYER.OBSTACLE][(int) OBSTACLE_TILE_STYLE.MOVE_SPAWN_BLOCK]		=new float[]{ 0f, 0.20f, 0.50f, 0.64f};
	}

	
	/// <summary>
	/// layer별 tilestyle에 맞는 값 꺼내옴
	/// 컬라이더 사이즈들과 그리드 좌표와의 랩 때문에 보정값을 사용
	/// ex) new float[] {위치보정.x, 위치보정.y, 가로사이즈, 세로사이즈)
	/// Gets the box collider DB.
	/// </summary>
	/// <returns>The box collider DB.</returns>
	/// <param name="layer">Layer.</param>
	/// <param name="tileStyle">Tile style.</param>
	public static float[]	GetBoxColliderDB(TILELAYER layer, int tileStyle)
	{
		// Rebuilding here means each call returns a freshly allocated array, so a caller that
		// edits the result does not change later lookups.
		Init ();
		// A layer other than BG or OBSTACLE throws KeyNotFoundException here, while an unlisted
		// style returns null. For example, (BG, (int)BG_TILE_STYLE.SPIKE) returns {-0.1, 0.05,
		// 1.2, 1.1}.
		if(dicColliderDB[layer].ContainsKey(tileStyle))
			return dicColliderDB[layer][tileStyle];
		else
			return null;
	}
}
