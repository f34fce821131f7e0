/*
 * Runs the panel shown when a run ends in death or at the goal. Enabling it plays its tweens
 * forward and fills the labels, and the Close, Retry and NextStage buttons set closeState and play
 * the tweens in reverse. FinishedClose runs whenever an animation ends. After the opening it may
 * offer ads, and after a reverse it returns to the title, restarts play or starts the next stage,
 * as closeState says.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using System.Text;

/// <summary>
/// 캐릭터가 죽었을 때 실행되는 메뉴.
/// </summary>
public class DeadMenu : MonoBehaviour {
	
	public Transform mainPanel;
	public TweenPosition[] tween;
	public MapManager mapManager;
	public UILabel deadPercent;
	public UILabel attemptCount;
	public UILabel jumpCount;
	public TweenColor[] tweenColor;
	
	public Camera worldCamera;
	public Camera uiCamera;
	
	public StageUI[] stageUI;
	
	/// <summary>
	/// Set by the button that closes the menu and acted on in FinishedClose after the reverse tween
	/// ends; NONE leaves the menu open.
	/// </summary>
	private DEADSTATE closeState;
	/// <summary>
	/// True only during the opening animation, which is the only time FinishedClose offers ads.
	/// </summary>
	private bool forwardWay;
	
	public MessageBox msgbox;
	
	public Transform deadTextTr;

	void Awake () {
		// Only tween[0] calls FinishedClose when it finishes, so the handler runs once per
		// animation even though two position tweens play.
		for(int i = 0; i < 1; i++) {
			tween[i].AddOnFinished (FinishedClose);
		}
	}
	
	void OnEnable() {
		forwardWay = true;
		closeState = DEADSTATE.NONE;
		// Each open replays the first two position tweens, so tween must hold at least two
		// entries.
		for(int i = 0; i < 2; i++) {
			tween[i].PlayForward();
		}
		for(int j = 0; j < tweenColor.Length; j++) {
			tweenColor[j].PlayForward();
		}
		
		if (Player.instance.isGoal == false) {
			UpdateDeadText();
		} else {
			UpdateGoalText();
		}
	}
	
	public void CloseMenu() {
		forwardWay = false;
		closeState = DEADSTATE.CLOSE;
		for(int i = 0; i < 2; i++) {
			tween[i].PlayReverse();
			
		}
		for(int j = 0; j < tweenColor.Length; j++) {
			tweenColor[j].PlayReverse();
		}
	}
	
	public void RetryMenu() {
		forwardWay = false;
		closeState = DEADSTATE.RETRY;
		for(int i = 0; i < 2; i++) {
			tween[i].PlayReverse();
		}
		for(int j = 0; j < tweenColor.Length; j++) {
			tweenColor[j].PlayReverse();
		}
	}
	
	private void ShowAds() {
	}

	public void FinishedClose() {
		if (forwardWay == true) {
			// The new-game window comes first while the lock is unclicked and
			// playcountForShowNewGame is at most 1; otherwise the ad counters decide.
			if (!RecordManager.instance.clickNewGameTheLock && (PlayManager.instance.playcountForShowNewGame <= 1)) {
                msgbox.ShowNewGameAdsWindow();
			} else {
				// 죽은횟수 체크 -> 광고보여준다.
				if ((PlayManager.instance.playcountForAds >= PlayManager.instance.adsDeadCount) || (PlayManager.instance.playcountForFirstAds == 1)) {
					Debug.Log("Show Ads");
					// A movie ad needs the ad SDK ready and more than movieAdsUnit real seconds
					// since lastMovieAds; otherwise a full-screen banner shows and the ad play
					// count restarts at 0.
					if (Advertisement.IsReady() && (Time.realtimeSinceStartup - PlayManager.instance.lastMovieAds > PlayManager.instance.movieAdsUnit)) {
						msgbox.ShowMovieAdsWindow();
					} else {
						GoogleMobileAdsManager.instance.ShowFullBanner();
						PlayManager.instance.playcountForAds = 0;
					}
				}
			}
		}
				
		if (closeState == DEADSTATE.CLOSE) {
			closeState = DEADSTATE.NONE;
			gameObject.SetActive(false);
			
			Vector3 target = mainPanel.transform.position;
			// The main panel keeps its x and z and is tweened to local y 0 over 0.8 seconds.
			target.y = 0;
			
			Hashtable hash = new Hashtable();
			hash.Add("position", target);
			hash.Add("islocal", true);
			hash.Add("time", .8f);
			hash.Add("easetype", iTween.EaseType.easeInOutQuart);
			iTween.MoveTo(mainPanel.gameObject, hash);
			
			PlayManager.instance.gameMode = GAME_MODE.TITLE;
			SoundManager.instance.PlayMusic(MUSIC.TITLE);
			mapManager.DontShow();
		} else if (closeState == DEADSTATE.RETRY) {
			PlayManager.instance.gameMode = GAME_MODE.PLAY_GAME;
			gameObject.SetActive(false);
		} else if (closeState == DEADSTATE.NEXTSTAGE) {
			// 스테이지 당 배경
			int stage = RecordManager.instance.currentStage + 1;
			// NextStage only picks this state when currentStage + 1 is inside stageUI, so this
			// index stays in range.
			stageUI[stage].StartNextStage();
			
			closeState = DEADSTATE.NONE;
			gameObject.SetActive(false);
			PlayManager.instance.Reset();

			// Play mode comes back one second later, after StartNextStage and PlayManager.Reset
			// have run.
			Invoke("NextStageStart", 1.0f);
		}
	}
	
	private void NextStageStart() {
		forwardWay = false;
		PlayManager.instance.gameMode = GAME_MODE.PLAY_GAME;
	}
	
	
	private void UpdateDeadText() {
		float percent = RecordManager.instance.lastPercentage;
		StringBuilder sb = new StringBuilder();
		// Single digits get a leading zero: 7 becomes 07% while 42 stays 42%.
		if (percent > 9) {
			sb.AppendFormat("{0}%", percent);
		} else {
			sb.AppendFormat("0{0}%", percent);
		}
		deadPercent.text = sb.ToString();

		StageInfo stageInfo = RecordManager.instance.GetCurrentStageInfo();
		UpdateInfoText(stageInfo);
	}
	
	private void UpdateGoalText() {
		StageInfo stageInfo = RecordManager.instance.GetCurrentStageInfo();
		
		deadPercent.text = Localization.Get("Welldone");
		UpdateInfoText(stageInfo);
	}
	
	private void UpdateInfoText(StageInfo stageInfo) {
		StringBuilder sb = new StringBuilder();
		
		sb.Remove(0, sb.Length);
		string attmpTxt = Localization.Get("TryCount");
		sb.AppendFormat(attmpTxt, stageInfo.playCount);
		attemptCount.text = sb.ToString();

		sb.Remove(0, sb.Length);
		string jumpTxt = Localization.Get("JumpCount");
		sb.AppendFormat(jumpTxt, RecordManager.instance.lastJumpCount);
		jumpCount.text = sb.ToString();

		// Maps the death position from the world camera's viewport into the UI camera's space so
		// the label sits over that spot, with y kept at or above -7.1.
		Vector3 wp = worldCamera.WorldToViewportPoint(Player.instance.deadPos);
		Vector3 iPos = uiCamera.ViewportToWorldPoint(wp);
		iPos.z = 0;
		iPos.y = Mathf.Max(iPos.y, -7.1f);
		deadTextTr.position = iPos;
	}

	public void NextStage() {
		int stage = RecordManager.instance.currentStage + 1;
		// The game moves on only when a StageUI exists for the next stage; after the last one the
		// menu closes to the title instead.
		if (stage < stageUI.Length) {
			forwardWay = false;
			closeState = DEADSTATE.NEXTSTAGE;
			for (int i = 0; i < 2; i++) {
				tween[i].PlayReverse();
			}
			for (int j = 0; j < tweenColor.Length; j++) {
				tweenColor[j].PlayReverse();
			}
		} else {
			closeState = DEADSTATE.CLOSE;
			CloseMenu();
		}
	}
}
