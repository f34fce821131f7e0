/*
 * Fills and hides each land1 stage's cloud pool at start, then shows only the clouds of the stage
 * RecordManager reports as current.
 */
using UnityEngine;

public class CloudManager : MonoBehaviour {
	public Cloud[] land1Stages;
	public Cloud[] land2Stages;

	void Start(){
		Init();
	}

	void Init(){
		for(int i = 0;i<land1Stages.Length;i++){
			land1Stages[i].Init();
			land1Stages[i].Release();
		}
	} 

	public void InitPositionForClouds(){
		int currentStage = RecordManager.instance.currentStage;

		for(int i = 0;i<land1Stages.Length;i++){
			land1Stages[i].Release();
		}
		// currentStage indexes land1Stages directly, so it must lie within that array.
		land1Stages[currentStage].InitPositionForClouds();
	}
}
