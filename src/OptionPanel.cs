/*
 * Lets the player swipe through four 1280-wide tutorial pages, but only while the game is in
 * TUTORIAL mode. Pressing records the pointer and the content's start position. Dragging moves the
 * content sideways by the pointer delta times moveSpeed. Releasing snaps to a page at most one
 * away from the current one and moves the page marker.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 옵션패널 처리 클래스. 튜토리얼 창도 유사하게 처리됨.
/// </summary>
public class OptionPanel : MonoBehaviour {
	
	private int optionPage;
	public Transform optionMain;
	public Transform optionSelectIcon;

	private Vector3 startPos = Vector3.zero;
	private Vector3 startInputPos = Vector3.zero;
	
	public float moveSpeed = 2f;
	
	public void UpdatePage() {
		// optionPage runs from 0 to -3, so the marker moves from x -96 on the first page to 96 on
		// the last.
		optionSelectIcon.localPosition = new Vector3(-96 + -optionPage * 64, 0, 0);	// 레티나대응
	}
	
	void Update() {
		if (PlayManager.instance.gameMode != GAME_MODE.TUTORIAL) {
			return;
		}
		
		if (Input.GetButtonDown("Fire1")) {
			startInputPos = Input.mousePosition;
			startPos = optionMain.localPosition;
		}
		
		if (Input.GetButton("Fire1")) {
			Vector3 endPos = Input.mousePosition - startInputPos;
			endPos.y = 0;
			
			Vector3 target = startPos + endPos * moveSpeed;
			
			target.x = Mathf.Clamp(target.x, -3840, 0f);
			optionMain.localPosition = target;
		}
		
		if (Input.GetButtonUp("Fire1")) {
			Vector3 target = optionMain.localPosition;
			
			Vector3 endPos = Input.mousePosition - startInputPos;
			endPos.y = 0;
			endPos.z = 0;
			
			endPos.Normalize();
			
			// Worked case at a 1280-wide screen: content dragged left to x -200 gives -200 - 150 -
			// 1280 = -1630, which rounds to page -1 and snaps to -1280.
			float result = optionMain.localPosition.x + endPos.x * (Screen.width / 1280f * 150f);
			
			if (endPos.x < 0) {
				result -= 1280f;
			} else if (endPos.x > 0) {
				result += 1280f;
			}

			result = Mathf.Clamp(result, -3840f, 0f);
			
			float tmp = Mathf.Round(result / 1280f);
			float tmpOffset = optionPage - tmp;
			if (tmpOffset > 1) {
				tmp = optionPage - 1;
			} else if (tmpOffset < -1) {
				tmp = optionPage + 1; 
			}
			
			target.x = tmp * 1280f;
			target.x = Mathf.Clamp(target.x, -3840f, 0f);
			optionPage = (int)tmp;
			
			UpdatePage();
			
			// Stops any earlier snap first, so two MoveTo tweens do not fight over the position.
			iTween.StopByName("MOVETITLE");
			Hashtable hash = new Hashtable();
			hash.Add("name", "MOVETITLE");
			hash.Add("position", target);
			hash.Add("islocal", true);
			hash.Add("time", .4f);
			hash.Add("easetype", iTween.EaseType.easeOutExpo);
			iTween.MoveTo(optionMain.gameObject, hash);
		}
	}
	
}
