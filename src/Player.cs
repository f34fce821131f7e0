using UnityEngine;

/// <summary>
/// 플레이어. 점프 횟수를 세고, 죽음과 골인을 기록한다. 점프 자체는 PlayerCheck 가 한다.
/// </summary>
public class Player : MonoBehaviour {
	
	public static Player instance { get; private set; }
	
	public bool isGoal;
	public Vector3 deadPos;
	public float startPosX = 4.3f;
	
	public Rigidbody2D rb2d;
	public MessageBox msgBox;
	
	private int jumpCount;
	
	void Awake() {
		instance = this;
		rb2d = GetComponent<Rigidbody2D>();
	}
	
	void Update() {
		if (PlayManager.instance.gameMode == GAME_MODE.PLAY_GAME && Input.GetButtonDown("Fire1")) {
			jumpCount++;
			SoundManager.instance.PlayJump();
		}
	}
	
	public void Reset(float startPosY) {
		transform.position = new Vector3(startPosX, startPosY, 0);
		rb2d.velocity = Vector2.zero;
		isGoal = false;
		jumpCount = 0;
	}
	
	/// <summary>
	/// 플레이 중에 한 번만 죽는다.
	/// </summary>
	public void Dead() {
		if (PlayManager.instance.gameMode != GAME_MODE.PLAY_GAME) {
			return;
		}
		EndPlay(false);
		
		SoundManager.instance.PlayDead();
		Invoke("ShowDeadMenu", 0.5f);
	}
	
	public void Goal() {
		if (PlayManager.instance.gameMode != GAME_MODE.PLAY_GAME) {
			return;
		}
		isGoal = true;
		EndPlay(true);
		
		SoundManager.instance.PlaySfx(SFX.STAGE_CLEAR);
		// 리뷰를 아직 안 썼으면 리뷰 창이 먼저 나오고, 닫힐 때 메뉴가 나온다.
		if (RecordManager.instance.writeReview) {
			ShowDeadMenu();
		} else {
			msgBox.ShowReviewBox();
		}
	}
	
	/// <summary>
	/// 이번 시도를 기록하고 저장한 뒤 플레이를 끝낸다.
	/// </summary>
	private void EndPlay(bool clear) {
		deadPos = transform.position;
		RecordManager.instance.SetPlayInfo(PlayManager.instance.mapManager.transform.position.x, jumpCount, clear);
		if (!clear) {
			RecordManager.instance.GetCurrentStageInfo().playDeadCount++;
		}
		RecordManager.instance.SaveDatas();
		PlayManager.instance.playcountForShowNewGame++;
		PlayManager.instance.playcountForAds++;
		PlayManager.instance.playcountForFirstAds++;
		PlayManager.instance.gameMode = GAME_MODE.DEAD_GAME;
	}
	
	/// <summary>
	/// 메뉴를 띄운 뒤 스테이지를 되돌려, Retry 가 처음부터 시작하게 한다.
	/// </summary>
	public void ShowDeadMenu() {
		MenuManager.instance.ShowDeadMenu();
		PlayManager.instance.Reset();
	}
}
