/*
 * Drives one stage button on the title screen. In TITLE mode, Update sets the lock, play, clear
 * and percentage widgets once from RecordManager's record, and does so again each time TITLE mode
 * returns. StartStage loads the stage, resets play, and slides the menu away while the camera,
 * colour and music change.
 */
using UnityEngine;
using System.Collections;

public class StageUI : MonoBehaviour 
{
	public int landIdx;
	public int stageIdx;

	public GameObject playObject;
	public GameObject clearObject;
	public GameObject lockObject;
	public GameObject lockBg;

	public UILabel percentText;
	public GameObject clearCheck;

	public Color stageColor;

	public MUSIC music;

	/// <summary>
	/// Cleared after one refresh and set again in any other mode.
	/// </summary>
	public bool needUpdate = true;

	void Update () 
	{
		if(PlayManager.instance.gameMode == GAME_MODE.TITLE && needUpdate)
		{
			{
				needUpdate = false;
				// Follows the selected land, so StartStage loads that land with this button's
				// stageIdx.
				landIdx = RecordManager.instance.setLandIdx;
				StageInfo info = RecordManager.instance.GetStageInfo (landIdx , stageIdx);
				
				if(info.lockState)
				{
					lockBg.SetActive(true);
					lockObject.SetActive(true);
					
					playObject.SetActive(false);
					clearObject.SetActive(false);
					
					clearCheck.SetActive(false);
					percentText.text = "0%";
					percentText.gameObject.SetActive(true);
					return;
				}
				else 
				{
					if(lockBg)
					{
						lockBg.SetActive(false);
					}
					if(lockObject)
					{
						lockObject.SetActive(false);
					}
					
					{
						// A percentage of 100 or more counts as cleared: the clear widgets replace
						// play and the percentage text.
						if(info.percentage < 100)
						{
							if(playObject)
							{
								playObject.SetActive(true);
							}
							
							if(clearObject)
							{
								clearObject.SetActive(false);
							}
						}
						else
						{
							if(playObject)
							{
								playObject.SetActive(false);
							}
							if(clearObject)
							{
								clearObject.SetActive(true);
							}
						}
					}
					
					if(percentText != null)
					{
						if(info.percentage < 100)
						{
							percentText.text = info.percentage + "%";
							percentText.gameObject.SetActive(true);
							clearCheck.SetActive(false);
						}
						else
						{
							percentText.gameObject.SetActive(false);
							clearCheck.SetActive(true);
						}
					}
				}
			}
		}
		else
		{
			needUpdate = true;
		}
	}
	
	public void StartStage()
	{
		// Ignoring calls while LOADING stops a second tap from loading and tweening twice.
		if(PlayManager.instance.gameMode == GAME_MODE.LOADING)
		{
			return;
		}
		
		PlayManager.instance.gameMode = GAME_MODE.LOADING;
		RecordManager.instance.currentLand = landIdx;
		RecordManager.instance.currentStage = stageIdx;
		
		{
			// The map name is built from the indices; for example, land 1, stage 3 loads
			// "Stage1_3".
			MapCreator.instance.LoadMapData("Stage" + landIdx + "_" + stageIdx);
			MapCreator.instance.UpdateHidebrickMaterialColor (landIdx, stageIdx);
		}
		PlayManager.instance.Reset();
		
		// Moves the object three levels up to local y 1500 over one second, so this button must
		// sit at least that deep.
		GameObject moveTarget = this.transform.parent.parent.parent.gameObject;
		Vector3 targetPosition = moveTarget.transform.position;
		
		targetPosition.y = 1500f;	
		
		Hashtable moveHash = new Hashtable();
		moveHash.Add ("position", targetPosition);
		moveHash.Add ("islocal", true);
		moveHash.Add ("time", 1f);
		moveHash.Add ("easetype", iTween.EaseType.easeInOutQuart);
		iTween.MoveTo(moveTarget, moveHash);
		
		CameraManager.instance.SelectStage();
		Camera.main.backgroundColor = stageColor;


		SoundManager.instance.PlayMusic(music);
	}
	
	public void StartNextStage()
	{
		RecordManager.instance.currentLand = landIdx;
		RecordManager.instance.currentStage = stageIdx;
		
		StartStage();
	}

}
