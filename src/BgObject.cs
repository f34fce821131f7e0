using UnityEngine;

public class BgObject : MonoBehaviour 
{
	public float deltaTime = 0f;
	public float scrollSpeed = 10f;
	
	// Use this for initialization
	void Start () 
	{
		UpdatePos (0f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Leaving play resets the scroll to its start.
		if(PlayManager.instance.gameMode == GAME_MODE.PLAY_GAME)
			deltaTime += Time.deltaTime;
		else
			deltaTime = 0f;
		// Calculate offset
		UpdatePos (deltaTime);
	}
	
	void UpdatePos (float delta)
	{
		Vector3 newPosition = Vector3.zero;
		
		// x wraps within [-6.4, 19.2); speed 10 after 1 s gives Repeat(-10, 25.6) = 15.6, so x =
		// 9.2.
		newPosition.x = Mathf.Repeat(-delta * scrollSpeed, 25.6f) - 6.4f;
		
		transform.position = newPosition;
	}
}
