/*
 * Toggles a music or effects switch: OnOff flips the flag and tells SoundManager, then Release
 * shows the resting sprite for the new flag.
 */
using UnityEngine;

public class ButtonOnOff : MonoBehaviour {
	
	public UISprite mySprite;

	public string onSpriteName = "set_of_A_08";
	public string offSpriteName = "set_off_08";
	public string pressSpriteName = "set_on_08";
	
	public SOUNDOnOff sound;
	
	private bool state = true;	// 켜진 상태.
	
	public void OnOff() {
		state = !state;
		mySprite.spriteName = pressSpriteName;
		
		if (sound == SOUNDOnOff.MUSIC) {
			SoundManager.instance.MusicEnable(state);
		} else {
			SoundManager.instance.SfxEnable(state);
		}
	}
	
	public void Release() {
		// A true flag shows offSpriteName and a false flag shows onSpriteName, so Release should
		// follow OnOff for the sprite to match the new state.
		if (state) {
			//on
			mySprite.spriteName = offSpriteName;
		} else {
			mySprite.spriteName = onSpriteName;
		}
	}
}
