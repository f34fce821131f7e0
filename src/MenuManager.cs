/*
 * Slides the option and tutorial panels between a spot below the screen and the centre, and
 * switches the death and next-stage panels on and off directly. Each show or hide sets
 * PlayManager's game mode and plays a button sound. Start parks the sliding panels one background
 * height down. ShowPage tweens a panel up to the origin, and HidePage tweens it back down and
 * deactivates it 0.4 seconds later through ActiveOut.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 게임 중 Setting이나 Pause시 관련 메뉴들을 관리한다.
/// </summary>
public class MenuManager : MonoBehaviour {

	public static MenuManager instance { get; private set; }
	
	public Transform optionPanel;
	public Transform tutorialPanel;
	public Transform deadPanel;
	public Transform nextPanel;	// 게임 완료시 실행 판넬.
	
	public UISprite bgSprite;	// 배경 이미지의 높이 만큼 밑으로
	/// <summary>
	/// Local y where hidden panels wait, the negated background height; a 720-high sprite gives
	/// -720.
	/// </summary>
	private float targetY;
	
	void Awake () {
		instance = this;
	}
	
	void Start() {
		targetY = -bgSprite.localSize.y;
		
		Vector3 pos = optionPanel.localPosition;
		pos.y = targetY;
		optionPanel.localPosition = pos;
		
		pos = tutorialPanel.localPosition;
		pos.y = targetY;
		tutorialPanel.localPosition = pos;
	}
	
	public void HideDeadMenu() {
		deadPanel.gameObject.SetActive(false);
		
		SoundManager.instance.PlayButtonCancel();
	}
	
	public void ShowDeadMenu() {
		PlayManager.instance.gameMode = GAME_MODE.DEAD_GAME;
		deadPanel.gameObject.SetActive(true);	// 보여줄때만 SetActive를 켜준다.
	}
	
	public void HideNextMenu() {
		nextPanel.gameObject.SetActive(false);
		
		SoundManager.instance.PlayButtonCancel();
	}
	
	public void ShowNextMenu() {
		PlayManager.instance.gameMode = GAME_MODE.DEAD_GAME;
		nextPanel.gameObject.SetActive(true);
		
		SoundManager.instance.PlayButtonCancel();
	}
	
	public void HideTutorial() {
		// Leaving the tutorial goes back to OPTION mode, the mode that ShopOption sets.
		PlayManager.instance.gameMode = GAME_MODE.OPTION;
		HidePage(tutorialPanel);
		
		SoundManager.instance.PlayButtonCancel();
	}
	
	public void ShowTutorial() {
		PlayManager.instance.gameMode = GAME_MODE.TUTORIAL;
		ShowPage(tutorialPanel);
		
		SoundManager.instance.PlayButtonOK();
	}
	
	public void ShopOption() {
		PlayManager.instance.gameMode = GAME_MODE.OPTION;
		ShowPage(optionPanel);
		
		SoundManager.instance.PlayButtonOK();
	}
	
	public void HideOption() {
		PlayManager.instance.gameMode = GAME_MODE.TITLE;
		HidePage(optionPanel);
		
		SoundManager.instance.PlayButtonCancel();
	}
	
	private void ShowPage(Transform tr) {
		// A panel reopened within 0.4 seconds of a hide must not be deactivated by that hide.
		StopCoroutine("ActiveOut");
		tr.gameObject.SetActive(true);
		// The panel always starts from the hidden y, so the slide-in begins in the same place even
		// if a hide tween was still moving it.
		tr.localPosition = new Vector3(0, targetY, 0);
		
		Hashtable hash = new Hashtable();
		hash.Add("position", Vector3.zero);
		hash.Add("islocal", true);
		hash.Add("time", .4f);
		hash.Add("easetype", iTween.EaseType.easeInOutQuart);	//easeInOutQuart(FFF)
		iTween.MoveTo(tr.gameObject, hash);
	}
	
	private void HidePage(Transform tr) {
		// Only y changes, so the panel slides straight down and keeps its x.
		Vector3 pos = tr.localPosition;
		pos.y = targetY;
		
		Hashtable hash = new Hashtable();
		hash.Add("position", pos);
		hash.Add("islocal", true);
		hash.Add("time", .4f);
		hash.Add("easetype", iTween.EaseType.easeInOutQuart);	//easeInOutQuart(FFF)
		iTween.MoveTo(tr.gameObject, hash);
		
		// The string form lets ShowPage cancel the coroutine by name, and its 0.4-second wait
		// matches the tween time.
		StartCoroutine("ActiveOut", tr);
	}
	
	IEnumerator ActiveOut(Transform tr) {
		yield return new WaitForSeconds(.4f);
		tr.gameObject.SetActive(false);
	}
	
	public void ShowReviewPage() {
		PlayManager.instance.ShowReviewPage();
	}
}
