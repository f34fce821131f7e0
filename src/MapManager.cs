using UnityEngine;

/// <summary>
/// 플레이 중 맵을 왼쪽으로 흘려 보낸다.
/// </summary>
public class MapManager : MonoBehaviour {
	
	public float speed = 5f;
	
	void Update() {
		if (PlayManager.instance.gameMode == GAME_MODE.PLAY_GAME) {
			Vector3 pos = transform.position;
			pos.x -= speed * TimeManager.instance.deltaTime;
			transform.position = pos;
		}
	}
	
	public void DontShow() {
		gameObject.SetActive(false);
	}
}
