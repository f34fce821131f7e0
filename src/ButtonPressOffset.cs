/*
 * Moves a button while it is held. Start saves its local position, Press sets the local position
 * to offset itself and plays the OK sound, and PressOut restores the saved position.
 */
using UnityEngine;

/// <summary>
/// Press 시 offset 위치로 이동시켜준다.
/// </summary>
public class ButtonPressOffset : MonoBehaviour {

	public Vector3 offset = new Vector3(3f, -11f, 0f);
	
	private Vector3 originPos = Vector3.zero;
	
	void Start() {
		originPos = transform.localPosition;
	}
	
	public void Press() {
		transform.localPosition = offset;
		
		// sound
		SoundManager.instance.PlayButtonOK();
	}
	
	public void PressOut() {
		transform.localPosition = originPos;
	}
}
