using UnityEngine;

public class CameraManager : MonoBehaviour {
	
	public static CameraManager instance { get; private set; }
	
	/// <summary>
	/// Title menu slide time; play starts once it is over.
	/// </summary>
	public float slideTime = 1f;
	
	void Awake() {
		instance = this;
	}
	
	public void SelectStage() {
		Invoke("StartPlay", slideTime);
	}
	
	private void StartPlay() {
		PlayManager.instance.gameMode = GAME_MODE.PLAY_GAME;
	}
}
