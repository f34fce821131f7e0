/*
 * Publishes a smoothed frame time. Each Update averages Time.deltaTime, Time.smoothDeltaTime and
 * its own Time.time gap multiplied by Time.timeScale.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour {
	
	public float deltaTime;
	
	/* Singleton 처리 */
	private static TimeManager _instance = null;
	public static TimeManager instance { get { return _instance; } }
	
	/* Member */
	private float lastTime;
	private float myDelta;
	
	void Awake() {
		_instance = this;
	}
	
	void Update() {
		// On the first Update lastTime is still 0, so this gap is all of Time.time so far.
		myDelta = Time.time - lastTime;
		myDelta *= Time.timeScale;
		lastTime = Time.time;
		
		deltaTime = (Time.deltaTime + Time.smoothDeltaTime + myDelta) * 0.33333f;
	}
}
