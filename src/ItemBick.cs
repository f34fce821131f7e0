using UnityEngine;

/// <summary>
/// 아이템 벽돌. 장애물 레이어 값은 배경 이름으로 쓴다:
/// BRICK_FLOOR_ONE 점프, BRICK_WALL_L 무한점프, BRICK_WALL_C 숨은 벽돌, BRICK_WALL_R 골, BRICK_WALL_ONE 튜토리얼.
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
		case TILESTYLE.BRICK_FLOOR_ONE:
			player.rb2d.velocity = new Vector2(0f, jumpPower);
			SoundManager.instance.PlaySfx(SFX.JUMP);
			break;
		case TILESTYLE.BRICK_WALL_L:
			SoundManager.instance.PlaySfx(SFX.INFINITEJUMP);
			break;
		case TILESTYLE.BRICK_WALL_C:
			GetComponentInParent<TileInfo>().HideBrickProcess();
			SoundManager.instance.PlaySfx(SFX.ITEMSOUNDWITHUNLOCK);
			break;
		case TILESTYLE.BRICK_WALL_R:
			player.Goal();
			break;
		case TILESTYLE.BRICK_WALL_ONE:
			TutorialManager.instance.ShowTutorial((GAMETUTORIAL)RecordManager.instance.currentStage);
			break;
		}
	}
}
