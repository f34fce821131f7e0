/*
 * Drives the game's modal windows (exit, review, pause, unlock, rewarded video and new-game ads),
 * each shown by activating its object together with a shared dimming background that the close
 * paths hide again. Update maps the Escape key onto whichever window suits the current game mode,
 * so one key opens or closes the exit box, closes option or tutorial, or toggles pause. Pausing
 * sets Time.timeScale to zero. Resuming plays a three-step countdown timed in real time before
 * restoring it. Unlocking a stage reads its cost from the point table, deducts it from the saved
 * dash points when there are enough, and saves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat;
using CodeStage.AntiCheat.ObscuredTypes;

public class MessageBox : MonoBehaviour {
	
	public Transform mainPanel;
	
	public TweenScale exitGame;
	public TweenScale reviewGame;
	
	public TweenScale pauseGame;
	
	public TweenScale unlockMsg;
	public TweenScale movieMsg;
	
	public GameObject[] numbers;
	public MapManager mapManager;
	public GameObject bg;
	
	UnlockMsgWindow unlockMsgWindow;
	public UnlockPointDB unlockPointDB;
	/// <summary>
	/// Land and stage chosen in ShowUnlockWindow. UnlockStage reads them and resets both to -1
	/// after a successful unlock.
	/// </summary>
	int currentLand = -1;
	int currentStage = -1;
	
	public GameObject newGameObject;
	public GameObject newGameAds;

	// Use this for initialization
	void Start () {
		unlockMsgWindow = unlockMsg.GetComponent<UnlockMsgWindow>();
	}
	
	// Update is called once per frame
	void Update () {
		// Relies on enum declaration order: modes before TO_ANOTHER_SCENE count as menu modes, and
		// the rest are handled by the else branch.
		if (PlayManager.instance.gameMode < GAME_MODE.TO_ANOTHER_SCENE)
		{
			//타이틀에 있을 때 ESC 키 누르면, 게임종료 창이 열림. 다시 한 번 누르면 게임종료 창을 닫음.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				switch (PlayManager.instance.gameMode)
				{
                    case GAME_MODE.TITLE:                        
                        // The new-game link window takes priority, then the unlock window. Only
                        // when neither is open does Escape toggle the exit box.
                        if(newGameObject.activeSelf)
                        {
                            PlayManager.instance.OnCloseNewGameLink();
                        }
                        else if (unlockMsg.gameObject.activeSelf == false)
                        {
                            if (exitGame.gameObject.activeSelf == false)
                            {
                                exitGame.gameObject.SetActive(true);
                                ActiveBG();
                            }
                            else
                                CloseExitGameBox();
                        }
                        else
                        {
                            CloseUnlockWindow();
                        }
                        break;
                    case GAME_MODE.OPTION:
						MenuManager.instance.HideOption();
						break;
					case GAME_MODE.TUTORIAL:
						MenuManager.instance.HideTutorial();
						break;
				}
			}
		}
		else
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				// An open rewarded-video window absorbs Escape first. Otherwise, during play, the
				// key pauses or resumes depending on whether time is stopped.
				if (movieMsg.gameObject.activeSelf){
					CloseMovieAdsWindow();
				}
				else if (PlayManager.instance.gameMode == GAME_MODE.PLAY_GAME)
				{
					if (Time.timeScale != 0f)
						PauseGame();
					else
						Resume();
				}
			}
		}
	}
	
	public void Resume(){
		
		// Only an open pause window resumes, so a second press during the countdown starts no other.
		if (Time.timeScale == 0f && pauseGame.gameObject.activeSelf)
			StartCoroutine("ResumeProcess");
        
	}
	
	/// <summary>
	/// Each of the three numbers stays visible for just over 0.5 s, measured with
	/// realtimeSinceStartup, because timeScale is still zero and scaled waits would not advance.
	/// Only after the last number is timeScale set back to 1.
	/// </summary>
	IEnumerator ResumeProcess()
	{
		CloseBG();
		pauseGame.gameObject.SetActive(false);
		
		float lastTime = Time.realtimeSinceStartup;
		numbers[0].SetActive(true);
		numbers[1].SetActive(false);
		numbers[2].SetActive(false);
		while(true){
			if ((Time.realtimeSinceStartup - lastTime) > 0.5f)
				break;
			yield return new WaitForEndOfFrame();
		}
		
		numbers[0].SetActive(false);
		numbers[1].SetActive(true);
		numbers[2].SetActive(false);
		lastTime = Time.realtimeSinceStartup;
		while(true){
			if ((Time.realtimeSinceStartup - lastTime) > 0.5f)
				break;
			yield return new WaitForEndOfFrame();
		}
		
		numbers[0].SetActive(false);
		numbers[1].SetActive(false);
		numbers[2].SetActive(true);
		lastTime = Time.realtimeSinceStartup;
		while(true){
			if ((Time.realtimeSinceStartup - lastTime) > 0.5f)
				break;
			yield return new WaitForEndOfFrame();
		}
		
		numbers[2].SetActive(false);
		Time.timeScale = 1.0f;
	}
	
	public void GoToTitle()
	{
		StartCoroutine(GoToTitleProcess());
	}
	
	IEnumerator GoToTitleProcess()
	{
		// Waits about 0.3 s of real time before hiding the pause window and sliding the main panel
		// back.
		float lastTime = Time.realtimeSinceStartup;
		
		while(true){
			if ((Time.realtimeSinceStartup - lastTime) > 0.3f)
				break;
			yield return new WaitForEndOfFrame();
		}
		
		pauseGame.gameObject.SetActive(false);
		
		// Keeps the panel's x and z and moves only y to 0. ignoretimescale lets the tween run
		// while timeScale is still 0 from the pause.
		Vector3 localPos = mainPanel.transform.position;
		localPos.y = 0.0f;
		Hashtable hashTable = new Hashtable();
		hashTable.Add( "position", localPos );
		hashTable.Add( "islocal", true );
		hashTable.Add( "time", 0.8f );
		hashTable.Add( "easetype", iTween.EaseType.easeInOutQuart );
		hashTable.Add( "ignoretimescale", true );
		
		// Time is restored only when the slide finishes, through CompleteMoveMainPanel.
		hashTable.Add( "oncomplete", "CompleteMoveMainPanel" );
		hashTable.Add( "oncompletetarget", this.gameObject );
		
		iTween.MoveTo (mainPanel.gameObject, hashTable);
		
		PlayManager.instance.gameMode = GAME_MODE.TITLE;
		SoundManager.instance.PlayMusic(MUSIC.TITLE);
		CloseBG();
	}
	
	void CompleteMoveMainPanel()
	{
		Time.timeScale = 1.0f;
	}
	
	public void ShowReviewBox()
	{
		reviewGame.gameObject.SetActive(true);
		ActiveBG();
	}
	
	public void OpenReviewPage()
	{
		PlayManager.instance.ShowReviewPage();
		// Marks the review as written, credits the review reward to dash points, and saves before
		// the box closes.
		RecordManager.instance.writeReview = true;
		RecordManager.instance.dashPoint += RecordManager.instance.reviewRewardDashPoint;
		RecordManager.instance.SaveDatas();
		CloseReviewBox();
	}

	public void CloseReviewBox()
	{
		reviewGame.gameObject.SetActive(false);
		// The death menu returns after 0.4 s. Invoke with zero delay defers hiding the background
		// instead of calling CloseBG directly.
		Player.instance.Invoke("ShowDeadMenu", 0.4f);
		Invoke("CloseBG", 0f);
	}
	
	public void CloseBox()
	{
		reviewGame.gameObject.SetActive(false);
		Player.instance.Invoke("ShowDeadMenu", 0.4f);
		Invoke("CloseBG", 0f);
	}
	
	public void QuitGame()
	{
		Application.Quit();
	}
	
	public void CloseExitGameBox()
	{
		exitGame.gameObject.SetActive(false);
		Invoke("CloseBG", 0f);
	}
	
	public void PauseGame()
	{
		// Pausing during the resume countdown cancels it, so it cannot set timeScale back under the window.
		StopCoroutine("ResumeProcess");
		// Hides any countdown number that the stopped coroutine left visible.
		foreach (GameObject number in numbers)
			number.SetActive(false);
		Time.timeScale = 0.0f;
		pauseGame.gameObject.SetActive(true);
		
		ActiveBG();
	}
	
	private void ActiveBG()
	{
		bg.SetActive(true);
	}

	private void CloseBG()
	{
		bg.SetActive(false);
	}
	
	public void ShowUnlockWindow(int landIdx, int stage)
	{
		ActiveBG();
		unlockMsg.gameObject.SetActive(true);
		
		currentLand = landIdx;
		currentStage = stage;
		// The cost is shown now and looked up again in UnlockStage from the stored land and stage.
		int currentLockPoint = unlockPointDB.GetLockPoint(currentLand, currentStage);

		unlockMsgWindow.UpdateUnlockNormalMsg(currentLockPoint);
	}
	
	public void UnlockStage()
	{
		int currentLockPoint = unlockPointDB.GetLockPoint(currentLand, currentStage);
		
		int myDashPoint = RecordManager.instance.dashPoint;
		
		// Example: with 120 dash points and a cost of 100, the stage unlocks and 20 points remain.
		// With 80 points, only the need-more-points message and the dead sound play, and the
		// window stays open.
		if (myDashPoint >= currentLockPoint)
		{
			StageInfo stageInfo = RecordManager.instance.GetStageInfo(currentLand, currentStage);
			stageInfo.lockState = false;

			currentLand = -1;
			currentStage = -1;

			RecordManager.instance.dashPoint -= currentLockPoint;
			RecordManager.instance.SaveDatas();

			CloseUnlockWindow();

            SoundManager.instance.PlaySfx(SFX.STAGE_CLEAR);
		}
		else
		{
			unlockMsgWindow.UpdateNeedMorePointsMsg();

            SoundManager.instance.PlayDead();
		}
	}
	
	public void CloseUnlockWindow()
	{
		unlockMsg.gameObject.SetActive(false);
		Invoke("CloseBG", 0f);
	}
	
	public void ShowMovieAdsWindow()
	{
		ActiveBG();
		movieMsg.gameObject.SetActive(true);
		
		// Freezes gameplay while the window is up. CloseMovieAdsWindow restores timeScale to 1.
		Time.timeScale = 0f;
	}
	
	public void CloseMovieAdsWindow()
	{
		movieMsg.gameObject.SetActive(false);
		Invoke("CloseBG", 0f);
		
		// Closing records the time of this window, shows a full-screen banner and resets the ad
		// play counter.
		PlayManager.instance.lastMovieAds = Time.realtimeSinceStartup;
		Time.timeScale = 1f;
		
		GoogleMobileAdsManager.instance.ShowFullBanner();

		PlayManager.instance.playcountForAds = 0;
	}

	public void ShowMoveAds()
	{
		// Every result restores timeScale. Only Finished grants the dash-point reward and closes
		// the window.
		UnityEngine.Advertisements.Advertisement.Show("rewardedVideoZone", new UnityEngine.Advertisements.ShowOptions { resultCallback = result => {
            Time.timeScale = 1.0f;

			// removeAds 구입유무에 상관없이 전면광고 무조건 함
            if (result == UnityEngine.Advertisements.ShowResult.Finished)
            {
                //광고를 무사히 시청했다면, 코인을 준다.
				GoogleMobileAdsManager.instance.ShowFullBanner();
				PlayManager.instance.playcountForAds = 0;
				
				RecordManager.instance.dashPoint += RecordManager.instance.movieAdsRewardDashPoint;	
				CloseMovieAdsWindow();                
            }
        } });		
	}

	public void ShowNewGameAdsWindow()
	{
		ActiveBG();
		
		// The full banner is shown and the ad counter reset only when the first-ads play count is
		// exactly 1.
		if(PlayManager.instance.playcountForFirstAds == 1)
		{
			GoogleMobileAdsManager.instance.ShowFullBanner();
			PlayManager.instance.playcountForAds = 0;
		}
		
		newGameAds.SetActive(true);
	}
	
	public void CloseNewGameAdsWindow()
	{
		newGameAds.SetActive(false);
		Invoke("CloseBG", 0f);
	}

	public void OpenNewGame()
	{
        string url = "market://details?id=com.valbezo.brickyraider";

        if (string.IsNullOrEmpty(url) == false)
        {
            Application.OpenURL(url);
        }
    }
}
