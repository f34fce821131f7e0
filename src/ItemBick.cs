/*
 * Reacts when an object with a Player enters this tile's trigger: the style set by InitTileStyle
 * picks a straight-up launch at jumpPower, an infinite-jump sound, revealing hidden bricks through
 * the parent TileInfo, the goal, or the current stage's tutorial.
 */
using UnityEngine;

/// <summary>
/// 아이템 벽돌: 점프, 무한점프, 숨은 벽돌, 골, 튜토리얼.
/// </summary>
public class ItemBick : MonoBehaviour {
	
	TILESTYLE _tileStyle;
	public float jumpPower = 12f;
	
	public void InitTileStyle(TILESTYLE tileStyle) {
		_tileStyle = tileStyle;
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		Player player = other.GetComponent<Player>();
		if (player == null) {
			return;
		}
		
		switch (_tileStyle) {
		case TILESTYLE.BRICK_JUMP_L:
			player.rb2d.velocity = new Vector2(0f, jumpPower);
			SoundManager.instance.PlaySfx(SFX.JUMP);
			break;
		case TILESTYLE.BRICK_INFINITJUMP_L:
			SoundManager.instance.PlaySfx(SFX.INFINITEJUMP);
			break;
		case TILESTYLE.BRICK_HIDEBRICK_L:
			GetComponentInParent<TileInfo>().HideBrickProcess();
			SoundManager.instance.PlaySfx(SFX.ITEMSOUNDWITHUNLOCK);
			break;
		case TILESTYLE.BRICK_GOAL_L:
			player.Goal();
			break;
		case TILESTYLE.BRICK_TUTORIAL_L:
			// The stage index is cast straight to GAMETUTORIAL.
			TutorialManager.instance.ShowTutorial((GAMETUTORIAL)RecordManager.instance.currentStage);
			break;
		}
	}
}
