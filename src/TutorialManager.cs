/*
 * Shows a tutorial page unless RecordManager reports one already shown on this stage. It pauses
 * the game with timeScale 0 and a touch guard until HideTutorial restores timeScale 1 and hides
 * every page.
 */
using UnityEngine;

/// <summary>
/// 튜토리얼 화면.
/// </summary>
public class TutorialManager : MonoBehaviour {
	
	public static TutorialManager instance { get; private set; }
	
	public GameObject touchGuard;
	public GameObject[] tutorialPage;
	
	void Awake() {
		instance = this;
	}
	
	public void ShowTutorial(GAMETUTORIAL tuto) {
		if (RecordManager.instance.IsShowTutorialOnStage()) {
			return;
		}
		RecordManager.instance.ShowTutorialOnStage();
		
		// Must run before timeScale is set to 0, because HideTutorial sets it back to 1.
		HideTutorial();
		
		Time.timeScale = 0;
		touchGuard.SetActive(true);
		tutorialPage[(int)tuto].SetActive(true);
	}
	
	public void HideTutorial() {
		Time.timeScale = 1;
		for(int i = 0; i < tutorialPage.Length; i++) {
			tutorialPage[i].SetActive(false);
		}
		touchGuard.SetActive(false);
	}
}
